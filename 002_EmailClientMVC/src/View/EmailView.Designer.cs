namespace EmailClient.MVC.View;

partial class EmailView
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

    private void InitializeComponent()
    {
        btnReplyTo = new System.Windows.Forms.Button();
        btnForwardEmail = new System.Windows.Forms.Button();
        btnClose = new System.Windows.Forms.Button();
        lblDescAddress = new System.Windows.Forms.Label();
        lblAddress = new System.Windows.Forms.Label();
        lblDescSubject = new System.Windows.Forms.Label();
        lblSubject = new System.Windows.Forms.Label();
        lblDescTimestamp = new System.Windows.Forms.Label();
        lblTimestamp = new System.Windows.Forms.Label();
        tbContent = new System.Windows.Forms.RichTextBox();
        SuspendLayout();
        // 
        // btnReplyTo
        // 
        btnReplyTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnReplyTo.Location = new System.Drawing.Point(713, 12);
        btnReplyTo.Name = "btnReplyTo";
        btnReplyTo.Size = new System.Drawing.Size(75, 23);
        btnReplyTo.TabIndex = 0;
        btnReplyTo.Text = "Reply To";
        btnReplyTo.UseVisualStyleBackColor = true;
        btnReplyTo.Click += btnReplyTo_Click;
        // 
        // btnForwardEmail
        // 
        btnForwardEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnForwardEmail.Location = new System.Drawing.Point(713, 41);
        btnForwardEmail.Name = "btnForwardEmail";
        btnForwardEmail.Size = new System.Drawing.Size(75, 23);
        btnForwardEmail.TabIndex = 1;
        btnForwardEmail.Text = "Forward To";
        btnForwardEmail.UseVisualStyleBackColor = true;
        btnForwardEmail.Click += btnForwardEmail_Click;
        // 
        // btnClose
        // 
        btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnClose.Location = new System.Drawing.Point(713, 70);
        btnClose.Name = "btnClose";
        btnClose.Size = new System.Drawing.Size(75, 23);
        btnClose.TabIndex = 2;
        btnClose.Text = "Close";
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += btnClose_Click;
        // 
        // lblDescAddress
        // 
        lblDescAddress.AutoSize = true;
        lblDescAddress.Location = new System.Drawing.Point(12, 16);
        lblDescAddress.Name = "lblDescAddress";
        lblDescAddress.Size = new System.Drawing.Size(89, 15);
        lblDescAddress.TabIndex = 3;
        lblDescAddress.Text = "Correspondent:";
        // 
        // lblAddress
        // 
        lblAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblAddress.AutoEllipsis = true;
        lblAddress.Location = new System.Drawing.Point(107, 16);
        lblAddress.Name = "lblAddress";
        lblAddress.Size = new System.Drawing.Size(600, 15);
        lblAddress.TabIndex = 4;
        // 
        // lblDescSubject
        // 
        lblDescSubject.AutoSize = true;
        lblDescSubject.Location = new System.Drawing.Point(52, 45);
        lblDescSubject.Name = "lblDescSubject";
        lblDescSubject.Size = new System.Drawing.Size(49, 15);
        lblDescSubject.TabIndex = 5;
        lblDescSubject.Text = "Subject:";
        // 
        // lblSubject
        // 
        lblSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblSubject.AutoEllipsis = true;
        lblSubject.Location = new System.Drawing.Point(107, 45);
        lblSubject.Name = "lblSubject";
        lblSubject.Size = new System.Drawing.Size(600, 15);
        lblSubject.TabIndex = 6;
        // 
        // lblDescTimestamp
        // 
        lblDescTimestamp.AutoSize = true;
        lblDescTimestamp.Location = new System.Drawing.Point(67, 74);
        lblDescTimestamp.Name = "lblDescTimestamp";
        lblDescTimestamp.Size = new System.Drawing.Size(34, 15);
        lblDescTimestamp.TabIndex = 7;
        lblDescTimestamp.Text = "Date:";
        // 
        // lblTimestamp
        // 
        lblTimestamp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lblTimestamp.AutoEllipsis = true;
        lblTimestamp.Location = new System.Drawing.Point(107, 74);
        lblTimestamp.Name = "lblTimestamp";
        lblTimestamp.Size = new System.Drawing.Size(600, 15);
        lblTimestamp.TabIndex = 8;
        // 
        // tbContent
        // 
        tbContent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        tbContent.BackColor = System.Drawing.SystemColors.Window;
        tbContent.Location = new System.Drawing.Point(0, 99);
        tbContent.Name = "tbContent";
        tbContent.ReadOnly = true;
        tbContent.Size = new System.Drawing.Size(800, 351);
        tbContent.TabIndex = 9;
        tbContent.Text = "";
        // 
        // EmailView
        // 
        Font = new System.Drawing.Font("Segoe UI", 9F);
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = btnClose;
        ClientSize = new System.Drawing.Size(800, 450);
        Controls.Add(tbContent);
        Controls.Add(btnClose);
        Controls.Add(btnForwardEmail);
        Controls.Add(btnReplyTo);
        Controls.Add(lblTimestamp);
        Controls.Add(lblDescTimestamp);
        Controls.Add(lblSubject);
        Controls.Add(lblDescSubject);
        Controls.Add(lblAddress);
        Controls.Add(lblDescAddress);
        Name = "EmailView";
        Text = "Email Content";
        FormClosed += EmailView_FormClosed;
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.Button btnReplyTo;
    private System.Windows.Forms.Button btnForwardEmail;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Label lblDescAddress;
    private System.Windows.Forms.Label lblAddress;
    private System.Windows.Forms.Label lblDescSubject;
    private System.Windows.Forms.Label lblSubject;
    private System.Windows.Forms.Label lblDescTimestamp;
    private System.Windows.Forms.Label lblTimestamp;
    private System.Windows.Forms.RichTextBox tbContent;
}
