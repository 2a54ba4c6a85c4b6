namespace EmailClient.MVP.View;

partial class AccountView
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    /// <summary>
    ///  デザイナー サポートに必要なメソッドです。このメソッドの内容を
    ///  コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        tsCommands = new System.Windows.Forms.ToolStrip();
        btnRefreshFolder = new System.Windows.Forms.ToolStripButton();
        btnNewEmail = new System.Windows.Forms.ToolStripButton();
        btnReplyTo = new System.Windows.Forms.ToolStripButton();
        btnForwardEmail = new System.Windows.Forms.ToolStripButton();
        scAccountView = new System.Windows.Forms.SplitContainer();
        tvAccountFolders = new System.Windows.Forms.TreeView();
        scFolderView = new System.Windows.Forms.SplitContainer();
        lvFolderEmails = new System.Windows.Forms.ListView();
        chUnread = new System.Windows.Forms.ColumnHeader();
        chSubject = new System.Windows.Forms.ColumnHeader();
        chAddress = new System.Windows.Forms.ColumnHeader();
        chTimestamp = new System.Windows.Forms.ColumnHeader();
        tbEmailContent = new System.Windows.Forms.TextBox();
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
        tsCommands.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        tsCommands.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnRefreshFolder, btnNewEmail, btnReplyTo, btnForwardEmail });
        tsCommands.Location = new System.Drawing.Point(0, 0);
        tsCommands.Name = "tsCommands";
        tsCommands.Size = new System.Drawing.Size(800, 25);
        tsCommands.TabIndex = 0;
        tsCommands.Text = "toolStrip1";
        // 
        // btnRefreshFolder
        // 
        btnRefreshFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        btnRefreshFolder.Enabled = false;
        btnRefreshFolder.Name = "btnRefreshFolder";
        btnRefreshFolder.Size = new System.Drawing.Size(50, 22);
        btnRefreshFolder.Text = "Refresh";
        btnRefreshFolder.Click += btnRefreshFolder_Click;
        // 
        // btnNewEmail
        // 
        btnNewEmail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        btnNewEmail.Name = "btnNewEmail";
        btnNewEmail.Size = new System.Drawing.Size(62, 22);
        btnNewEmail.Text = "Compose";
        btnNewEmail.Click += btnNewEmail_Click;
        // 
        // btnReplyTo
        // 
        btnReplyTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        btnReplyTo.Enabled = false;
        btnReplyTo.Name = "btnReplyTo";
        btnReplyTo.Size = new System.Drawing.Size(40, 22);
        btnReplyTo.Text = "Reply";
        btnReplyTo.Click += btnReplyTo_Click;
        // 
        // btnForwardEmail
        // 
        btnForwardEmail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        btnForwardEmail.Enabled = false;
        btnForwardEmail.Name = "btnForwardEmail";
        btnForwardEmail.Size = new System.Drawing.Size(54, 22);
        btnForwardEmail.Text = "Forward";
        btnForwardEmail.Click += btnForwardEmail_Click;
        // 
        // scAccountView
        // 
        scAccountView.Dock = System.Windows.Forms.DockStyle.Fill;
        scAccountView.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        scAccountView.Location = new System.Drawing.Point(0, 25);
        scAccountView.Name = "scAccountView";
        // 
        // scAccountView.Panel1
        // 
        scAccountView.Panel1.Controls.Add(tvAccountFolders);
        // 
        // scAccountView.Panel2
        // 
        scAccountView.Panel2.Controls.Add(scFolderView);
        scAccountView.Size = new System.Drawing.Size(800, 425);
        scAccountView.SplitterDistance = 200;
        scAccountView.TabIndex = 1;
        // 
        // tvAccountFolders
        // 
        tvAccountFolders.Dock = System.Windows.Forms.DockStyle.Fill;
        tvAccountFolders.Location = new System.Drawing.Point(0, 0);
        tvAccountFolders.Name = "tvAccountFolders";
        tvAccountFolders.Size = new System.Drawing.Size(200, 425);
        tvAccountFolders.TabIndex = 0;
        tvAccountFolders.AfterSelect += tvAccountFolders_AfterSelect;
        // 
        // scFolderView
        // 
        scFolderView.Dock = System.Windows.Forms.DockStyle.Fill;
        scFolderView.Location = new System.Drawing.Point(0, 0);
        scFolderView.Name = "scFolderView";
        scFolderView.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // scFolderView.Panel1
        // 
        scFolderView.Panel1.Controls.Add(lvFolderEmails);
        // 
        // scFolderView.Panel2
        // 
        scFolderView.Panel2.Controls.Add(tbEmailContent);
        scFolderView.Size = new System.Drawing.Size(596, 425);
        scFolderView.SplitterDistance = 176;
        scFolderView.TabIndex = 0;
        // 
        // lvFolderEmails
        // 
        lvFolderEmails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { chUnread, chSubject, chAddress, chTimestamp });
        lvFolderEmails.Dock = System.Windows.Forms.DockStyle.Fill;
        lvFolderEmails.FullRowSelect = true;
        lvFolderEmails.Location = new System.Drawing.Point(0, 0);
        lvFolderEmails.Name = "lvFolderEmails";
        lvFolderEmails.Size = new System.Drawing.Size(596, 176);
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
        tbEmailContent.Dock = System.Windows.Forms.DockStyle.Fill;
        tbEmailContent.Location = new System.Drawing.Point(0, 0);
        tbEmailContent.Multiline = true;
        tbEmailContent.Name = "tbEmailContent";
        tbEmailContent.Size = new System.Drawing.Size(596, 245);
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
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(800, 450);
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

    private System.Windows.Forms.ToolStrip tsCommands;
    private System.Windows.Forms.ToolStripButton btnRefreshFolder;
    private System.Windows.Forms.ToolStripButton btnNewEmail;
    private System.Windows.Forms.ToolStripButton btnReplyTo;
    private System.Windows.Forms.ToolStripButton btnForwardEmail;
    private System.Windows.Forms.SplitContainer scAccountView;
    private System.Windows.Forms.SplitContainer scFolderView;
    private System.Windows.Forms.TreeView tvAccountFolders;
    private System.Windows.Forms.ListView lvFolderEmails;
    private System.Windows.Forms.TextBox tbEmailContent;
    private System.Windows.Forms.ColumnHeader chUnread;
    private System.Windows.Forms.ColumnHeader chSubject;
    private System.Windows.Forms.ColumnHeader chAddress;
    private System.Windows.Forms.ColumnHeader chTimestamp;
    private System.Windows.Forms.Timer tRefreshAll;

    #endregion
}
