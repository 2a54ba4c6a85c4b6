namespace EmailClient.Monolith;

partial class ViewEmailForm
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label lblDescAddress;
    private System.Windows.Forms.Label lblAddress;
    private System.Windows.Forms.Label lblDescSubject;
    private System.Windows.Forms.Label lblSubject;
    private System.Windows.Forms.Button btnReplyTo;
    private System.Windows.Forms.Button btnForwardEmail;
    private System.Windows.Forms.TextBox tbContent;
    private System.Windows.Forms.Label lblDescTimestamp;
    private System.Windows.Forms.Label lblTimestamp;
    private System.Windows.Forms.Button btnClose;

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

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        lblDescAddress = new Label();
        lblAddress = new Label();
        lblDescSubject = new Label();
        lblSubject = new Label();
        btnReplyTo = new Button();
        btnForwardEmail = new Button();
        tbContent = new TextBox();
        lblDescTimestamp = new Label();
        lblTimestamp = new Label();
        btnClose = new Button();
        SuspendLayout();
        // 
        // lblDescAddress
        // 
        lblDescAddress.AutoSize = true;
        lblDescAddress.Location = new Point(12, 16);
        lblDescAddress.Name = "lblDescAddress";
        lblDescAddress.Size = new Size(89, 15);
        lblDescAddress.TabIndex = 0;
        lblDescAddress.Text = "Correspondent:";
        // 
        // lblAddress
        // 
        lblAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblAddress.AutoEllipsis = true;
        lblAddress.Location = new Point(107, 16);
        lblAddress.Name = "lblAddress";
        lblAddress.Size = new Size(600, 15);
        lblAddress.TabIndex = 1;
        // 
        // lblDescSubject
        // 
        lblDescSubject.AutoSize = true;
        lblDescSubject.Location = new Point(52, 45);
        lblDescSubject.Name = "lblDescSubject";
        lblDescSubject.Size = new Size(49, 15);
        lblDescSubject.TabIndex = 2;
        lblDescSubject.Text = "Subject:";
        // 
        // lblSubject
        // 
        lblSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblSubject.AutoEllipsis = true;
        lblSubject.Location = new Point(107, 45);
        lblSubject.Name = "lblSubject";
        lblSubject.Size = new Size(600, 15);
        lblSubject.TabIndex = 3;
        // 
        // btnReplyTo
        // 
        btnReplyTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnReplyTo.Location = new Point(713, 12);
        btnReplyTo.Name = "btnReplyTo";
        btnReplyTo.Size = new Size(75, 23);
        btnReplyTo.TabIndex = 4;
        btnReplyTo.Text = "Reply";
        btnReplyTo.UseVisualStyleBackColor = true;
        btnReplyTo.Click += btnReplyTo_Click;
        // 
        // btnForwardEmail
        // 
        btnForwardEmail.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnForwardEmail.Location = new Point(713, 41);
        btnForwardEmail.Name = "btnForwardEmail";
        btnForwardEmail.Size = new Size(75, 23);
        btnForwardEmail.TabIndex = 5;
        btnForwardEmail.Text = "Forward To";
        btnForwardEmail.UseVisualStyleBackColor = true;
        btnForwardEmail.Click += btnForwardEmail_Click;
        // 
        // tbContent
        // 
        tbContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        tbContent.BackColor = SystemColors.Window;
        tbContent.Location = new Point(0, 99);
        tbContent.Multiline = true;
        tbContent.Name = "tbContent";
        tbContent.ReadOnly = true;
        tbContent.Size = new Size(800, 351);
        tbContent.TabIndex = 6;
        // 
        // lblDescTimestamp
        // 
        lblDescTimestamp.AutoSize = true;
        lblDescTimestamp.Location = new Point(67, 74);
        lblDescTimestamp.Name = "lblDescTimestamp";
        lblDescTimestamp.Size = new Size(34, 15);
        lblDescTimestamp.TabIndex = 7;
        lblDescTimestamp.Text = "Date:";
        // 
        // lblTimestamp
        // 
        lblTimestamp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lblTimestamp.AutoEllipsis = true;
        lblTimestamp.Location = new Point(107, 74);
        lblTimestamp.Name = "lblTimestamp";
        lblTimestamp.Size = new Size(600, 15);
        lblTimestamp.TabIndex = 8;
        // 
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnClose.Location = new Point(713, 70);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(75, 23);
        btnClose.TabIndex = 9;
        btnClose.Text = "Close";
        btnClose.UseVisualStyleBackColor = true;
        btnClose.Click += btnClose_Click;
        // 
        // ViewEmailForm
        // 
        Font = new Font("Segoe UI", 9F);
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnClose;
        ClientSize = new Size(800, 450);
        Controls.Add(btnClose);
        Controls.Add(lblTimestamp);
        Controls.Add(lblDescTimestamp);
        Controls.Add(tbContent);
        Controls.Add(btnForwardEmail);
        Controls.Add(btnReplyTo);
        Controls.Add(lblSubject);
        Controls.Add(lblDescSubject);
        Controls.Add(lblAddress);
        Controls.Add(lblDescAddress);
        Name = "ViewEmailForm";
        Text = "Email Content";
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
