namespace EmailClient.MVP.View;

partial class EmailEditView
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
        lblAdress = new System.Windows.Forms.Label();
        tbAddress = new System.Windows.Forms.TextBox();
        lblSubject = new System.Windows.Forms.Label();
        tbSubject = new System.Windows.Forms.TextBox();
        tbContent = new System.Windows.Forms.TextBox();
        btnSend = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        tSyncChanges = new System.Windows.Forms.Timer(components);
        SuspendLayout();
        // 
        // lblAdress
        // 
        lblAdress.AutoSize = true;
        lblAdress.Location = new System.Drawing.Point(39, 16);
        lblAdress.Name = "lblAdress";
        lblAdress.Size = new System.Drawing.Size(22, 15);
        lblAdress.TabIndex = 0;
        lblAdress.Text = "To:";
        // 
        // tbAddress
        // 
        tbAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        tbAddress.Location = new System.Drawing.Point(67, 13);
        tbAddress.Name = "tbAddress";
        tbAddress.Size = new System.Drawing.Size(640, 23);
        tbAddress.TabIndex = 1;
        // 
        // lblSubject
        // 
        lblSubject.AutoSize = true;
        lblSubject.Location = new System.Drawing.Point(12, 45);
        lblSubject.Name = "lblSubject";
        lblSubject.Size = new System.Drawing.Size(49, 15);
        lblSubject.TabIndex = 2;
        lblSubject.Text = "Subject:";
        // 
        // tbSubject
        // 
        tbSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        tbSubject.Location = new System.Drawing.Point(67, 42);
        tbSubject.Name = "tbSubject";
        tbSubject.Size = new System.Drawing.Size(640, 23);
        tbSubject.TabIndex = 3;
        // 
        // tbContent
        // 
        tbContent.AcceptsReturn = true;
        tbContent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        tbContent.Location = new System.Drawing.Point(0, 71);
        tbContent.Multiline = true;
        tbContent.Name = "tbContent";
        tbContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        tbContent.Size = new System.Drawing.Size(800, 379);
        tbContent.TabIndex = 4;
        // 
        // btnSend
        // 
        btnSend.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnSend.Location = new System.Drawing.Point(713, 12);
        btnSend.Name = "btnSend";
        btnSend.Size = new System.Drawing.Size(75, 23);
        btnSend.TabIndex = 5;
        btnSend.Text = "Send";
        btnSend.UseVisualStyleBackColor = true;
        btnSend.Click += btnSend_Click;
        // 
        // btnCancel
        // 
        btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnCancel.Location = new System.Drawing.Point(713, 41);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(75, 23);
        btnCancel.TabIndex = 6;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        // 
        // tSyncChanges
        // 
        tSyncChanges.Enabled = true;
        tSyncChanges.Interval = 10000;
        tSyncChanges.Tick += tSyncChanges_Tick;
        // 
        // EmailEditView
        // 
        AcceptButton = btnSend;
        Font = new System.Drawing.Font("Segoe UI", 9F);
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(800, 450);
        Controls.Add(btnCancel);
        Controls.Add(btnSend);
        Controls.Add(tbContent);
        Controls.Add(tbSubject);
        Controls.Add(lblSubject);
        Controls.Add(tbAddress);
        Controls.Add(lblAdress);
        Name = "EmailEditView";
        Text = "Compose Email";
        FormClosing += EmailEditView_FormClosing;
        FormClosed += EmailEditView_FormClosed;
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.Label lblAdress;
    private System.Windows.Forms.TextBox tbAddress;
    private System.Windows.Forms.Label lblSubject;
    private System.Windows.Forms.TextBox tbSubject;
    private System.Windows.Forms.TextBox tbContent;
    private System.Windows.Forms.Button btnSend;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Timer tSyncChanges;

    #endregion
}
