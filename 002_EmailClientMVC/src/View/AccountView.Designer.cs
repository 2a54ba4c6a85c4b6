namespace EmailClient.MVC.View
{
	partial class AccountView
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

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
			chUnread = new ColumnHeader();
			chSubject = new ColumnHeader();
			chAddress = new ColumnHeader();
			chTimestamp = new ColumnHeader();
			tbEmailContent = new TextBox();
			tRefreshAll = new System.Windows.Forms.Timer(components);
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
			tsCommands.Text = "toolStrip1";
			// 
			// btnRefreshFolder
			// 
			btnRefreshFolder.DisplayStyle = ToolStripItemDisplayStyle.Text;
			btnRefreshFolder.Enabled = false;
			btnRefreshFolder.Name = "btnRefreshFolder";
			btnRefreshFolder.Size = new Size(50, 22);
			btnRefreshFolder.Text = "Refresh";
			btnRefreshFolder.Click += btnRefreshFolder_Click;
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
			scFolderView.SplitterDistance = 176;
			scFolderView.TabIndex = 0;
			// 
			// lvFolderEmails
			// 
			lvFolderEmails.Columns.AddRange(new ColumnHeader[] { chUnread, chSubject, chAddress, chTimestamp });
			lvFolderEmails.Dock = DockStyle.Fill;
			lvFolderEmails.FullRowSelect = true;
			lvFolderEmails.Location = new Point(0, 0);
			lvFolderEmails.Name = "lvFolderEmails";
			lvFolderEmails.Size = new Size(596, 176);
			lvFolderEmails.TabIndex = 0;
			lvFolderEmails.UseCompatibleStateImageBehavior = false;
			lvFolderEmails.View = System.Windows.Forms.View.Details;
			lvFolderEmails.SelectedIndexChanged += lvFolderEmails_SelectedIndexChanged;
			lvFolderEmails.MouseDoubleClick += lvFolderEmails_MouseDoubleClick;
			// 
			// chUnread
			// 
			chUnread.Text = "";
			chUnread.Width = 15;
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
			// chTimestamp
			// 
			chTimestamp.Text = "Date";
			chTimestamp.Width = 120;
			// 
			// tbEmailContent
			// 
			tbEmailContent.Dock = DockStyle.Fill;
			tbEmailContent.Location = new Point(0, 0);
			tbEmailContent.Multiline = true;
			tbEmailContent.Name = "tbEmailContent";
			tbEmailContent.Size = new Size(596, 245);
			tbEmailContent.TabIndex = 0;
			// 
			// tRefreshAll
			// 
			tRefreshAll.Enabled = true;
			tRefreshAll.Interval = 30000;
			tRefreshAll.Tick += tRefreshAll_Tick;
			// 
			// AccountView
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(800, 450);
			Controls.Add(scAccountView);
			Controls.Add(tsCommands);
			Name = "AccountView";
			Text = "Email Client";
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
		private SplitContainer scFolderView;
		private TreeView tvAccountFolders;
		private ListView lvFolderEmails;
		private TextBox tbEmailContent;
		private ColumnHeader chUnread;
		private ColumnHeader chSubject;
		private ColumnHeader chAddress;
		private ColumnHeader chTimestamp;
		private System.Windows.Forms.Timer tRefreshAll;
	}
}
