using System.Collections.Generic;
using System.ComponentModel;

namespace EmailClient.Monolith;
partial class MainWindow
{
	/// <summary>
	///  Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	///  Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">
	///  <see langword="true"/> if managed resources should be disposed; otherwise, <see langword="false"/>.
	/// </param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components is not null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	///  Required method for Designer support - do not modify
	///  the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		tsCommands = new ToolStrip();
		btnRefreshFolder = new ToolStripButton();
		btnNewEmail = new ToolStripButton();
		btnReplyTo = new ToolStripButton();
		btnForwardEmail = new ToolStripButton();
		scAccountView = new SplitContainer();
		tvAccountFolders = new TreeView();
		scFolderView = new SplitContainer();
		lvFolderEmails = new ListView();
		chReadStatus = new ColumnHeader();
		chSubject = new ColumnHeader();
		chAddress = new ColumnHeader();
		chDate = new ColumnHeader();
		tbEmailContent = new TextBox();
		tSyncAccount = new System.Windows.Forms.Timer(components);
		tsCommands.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)scAccountView).BeginInit();
		scAccountView.Panel1.SuspendLayout();
		scAccountView.Panel2.SuspendLayout();
		scAccountView.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)scFolderView).BeginInit();
		scFolderView.Panel1.SuspendLayout();
		scFolderView.Panel2.SuspendLayout();
		scFolderView.SuspendLayout();
		SuspendLayout();
		// 
		// tsCommands
		// 
		tsCommands.GripStyle = ToolStripGripStyle.Hidden;
		tsCommands.Items.AddRange(new ToolStripItem[] { btnRefreshFolder, btnNewEmail, btnReplyTo, btnForwardEmail });
		tsCommands.Location = new Point(0, 0);
		tsCommands.Name = "tsCommands";
		tsCommands.Size = new Size(800, 25);
		tsCommands.TabIndex = 0;
		tsCommands.Text = "Commands";
		// 
		// btnRefreshFolder
		// 
		btnRefreshFolder.DisplayStyle = ToolStripItemDisplayStyle.Text;
		btnRefreshFolder.Enabled = false;
		btnRefreshFolder.Name = "btnRefreshFolder";
		btnRefreshFolder.Size = new Size(50, 22);
		btnRefreshFolder.Text = "Refresh";
		btnRefreshFolder.Click += RefreshFolder_Fired;
		// 
		// btnNewEmail
		// 
		btnNewEmail.DisplayStyle = ToolStripItemDisplayStyle.Text;
		btnNewEmail.Name = "btnNewEmail";
		btnNewEmail.Size = new Size(62, 22);
		btnNewEmail.Text = "Compose";
		btnNewEmail.Click += btnNewEmail_Click;
		// 
		// btnReplyTo
		// 
		btnReplyTo.DisplayStyle = ToolStripItemDisplayStyle.Text;
		btnReplyTo.Enabled = false;
		btnReplyTo.Name = "btnReplyTo";
		btnReplyTo.Size = new Size(40, 22);
		btnReplyTo.Text = "Reply";
		btnReplyTo.Click += btnReplyTo_Click;
		// 
		// btnForwardEmail
		// 
		btnForwardEmail.DisplayStyle = ToolStripItemDisplayStyle.Text;
		btnForwardEmail.Enabled = false;
		btnForwardEmail.Name = "btnForwardEmail";
		btnForwardEmail.Size = new Size(54, 22);
		btnForwardEmail.Text = "Forward";
		btnForwardEmail.Click += btnForwardEmail_Click;
		// 
		// scAccountView
		// 
		scAccountView.Dock = DockStyle.Fill;
		scAccountView.FixedPanel = FixedPanel.Panel1;
		scAccountView.Location = new Point(0, 25);
		scAccountView.Name = "scAccountView";
		// 
		// scAccountView.Panel1
		// 
		scAccountView.Panel1.Controls.Add(tvAccountFolders);
		// 
		// scAccountView.Panel2
		// 
		scAccountView.Panel2.Controls.Add(scFolderView);
		scAccountView.Size = new Size(800, 425);
		scAccountView.SplitterDistance = 200;
		scAccountView.TabIndex = 1;
		// 
		// tvAccountFolders
		// 
		tvAccountFolders.Dock = DockStyle.Fill;
		tvAccountFolders.Location = new Point(0, 0);
		tvAccountFolders.Name = "tvAccountFolders";
		tvAccountFolders.Size = new Size(200, 425);
		tvAccountFolders.TabIndex = 0;
		tvAccountFolders.AfterSelect += tvAccountFolders_AfterSelect;
		// 
		// scFolderView
		// 
		scFolderView.Dock = DockStyle.Fill;
		scFolderView.Location = new Point(0, 0);
		scFolderView.Name = "scFolderView";
		scFolderView.Orientation = Orientation.Horizontal;
		// 
		// scFolderView.Panel1
		// 
		scFolderView.Panel1.Controls.Add(lvFolderEmails);
		// 
		// scFolderView.Panel2
		// 
		scFolderView.Panel2.Controls.Add(tbEmailContent);
		scFolderView.Size = new Size(596, 425);
		scFolderView.SplitterDistance = 212;
		scFolderView.TabIndex = 0;
		// 
		// lvFolderEmails
		// 
		lvFolderEmails.Columns.AddRange(new ColumnHeader[] { chReadStatus, chSubject, chAddress, chDate });
		lvFolderEmails.Dock = DockStyle.Fill;
		lvFolderEmails.FullRowSelect = true;
		lvFolderEmails.Location = new Point(0, 0);
		lvFolderEmails.Name = "lvFolderEmails";
		lvFolderEmails.Size = new Size(596, 212);
		lvFolderEmails.TabIndex = 0;
		lvFolderEmails.UseCompatibleStateImageBehavior = false;
		lvFolderEmails.View = View.Details;
		lvFolderEmails.SelectedIndexChanged += lvFolderEmails_SelectedIndexChanged;
		lvFolderEmails.MouseDoubleClick += lvFolderEmails_MouseDoubleClick;
		// 
		// chReadStatus
		// 
		chReadStatus.Text = "";
		chReadStatus.Width = 20;
		// 
		// chSubject
		// 
		chSubject.Text = "Subject";
		chSubject.Width = 310;
		// 
		// chAddress
		// 
		chAddress.Text = "Correspondent";
		chAddress.Width = 140;
		// 
		// chDate
		// 
		chDate.Text = "Date";
		chDate.Width = 120;
		// 
		// tbEmailContent
		// 
		tbEmailContent.BackColor = SystemColors.Window;
		tbEmailContent.Dock = DockStyle.Fill;
		tbEmailContent.Location = new Point(0, 0);
		tbEmailContent.Multiline = true;
		tbEmailContent.Name = "tbEmailContent";
		tbEmailContent.ReadOnly = true;
		tbEmailContent.Size = new Size(596, 209);
		tbEmailContent.TabIndex = 0;
		// 
		// tSyncAccount
		// 
		tSyncAccount.Enabled = true;
		tSyncAccount.Interval = 30000;
		tSyncAccount.Tick += RefreshFolder_Fired;
		// 
		// MainWindow
		// 
		AutoScaleDimensions = new SizeF(96F, 96F);
		AutoScaleMode = AutoScaleMode.Dpi;
		ClientSize = new Size(800, 450);
		Controls.Add(scAccountView);
		Controls.Add(tsCommands);
		Name = "MainWindow";
		Text = "Email Client";
		Load += MainWindow_Load;
		tsCommands.ResumeLayout(false);
		tsCommands.PerformLayout();
		scAccountView.Panel1.ResumeLayout(false);
		scAccountView.Panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)scAccountView).EndInit();
		scAccountView.ResumeLayout(false);
		scFolderView.Panel1.ResumeLayout(false);
		scFolderView.Panel2.ResumeLayout(false);
		scFolderView.Panel2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)scFolderView).EndInit();
		scFolderView.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion

	private ToolStrip tsCommands;
	private ToolStripButton btnRefreshFolder;
	private ToolStripButton btnNewEmail;
	private ToolStripButton btnReplyTo;
	private ToolStripButton btnForwardEmail;
	private SplitContainer scAccountView;
	private TreeView tvAccountFolders;
	private SplitContainer scFolderView;
	private ListView lvFolderEmails;
	private ColumnHeader chSubject;
	private ColumnHeader chAddress;
	private ColumnHeader chDate;
	private TextBox tbEmailContent;
	private System.Windows.Forms.Timer tSyncAccount;
	private ColumnHeader chReadStatus;
}
