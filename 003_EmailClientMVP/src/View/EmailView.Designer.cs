namespace EmailClient.MVP.View;

partial class EmailView {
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

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnReplyTo = new System.Windows.Forms.Button();
        this.btnForwardEmail = new System.Windows.Forms.Button();
        this.btnClose = new System.Windows.Forms.Button();
        this.lblDescAddress = new System.Windows.Forms.Label();
        this.lblAddress = new System.Windows.Forms.Label();
        this.lblDescSubject = new System.Windows.Forms.Label();
        this.lblSubject = new System.Windows.Forms.Label();
        this.lblDescTimestamp = new System.Windows.Forms.Label();
        this.lblTimestamp = new System.Windows.Forms.Label();
        this.tbContent = new System.Windows.Forms.RichTextBox();
        this.SuspendLayout();
        // 
        // btnReplyTo
        // 
        this.btnReplyTo.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnReplyTo.Location = new System.Drawing.Point(713, 12);
        this.btnReplyTo.Name = "btnReplyTo";
        this.btnReplyTo.Size = new System.Drawing.Size(75, 23);
        this.btnReplyTo.TabIndex = 0;
        this.btnReplyTo.Text = "Reply To";
        this.btnReplyTo.UseVisualStyleBackColor = true;
        this.btnReplyTo.Click += new System.EventHandler(btnReplyTo_Click);
        // 
        // btnForwardEmail
        // 
        this.btnForwardEmail.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnForwardEmail.Location = new System.Drawing.Point(713, 41);
        this.btnForwardEmail.Name = "btnForwardEmail";
        this.btnForwardEmail.Size = new System.Drawing.Size(75, 23);
        this.btnForwardEmail.TabIndex = 1;
        this.btnForwardEmail.Text = "Forward To";
        this.btnForwardEmail.UseVisualStyleBackColor = true;
        this.btnForwardEmail.Click += new System.EventHandler(btnForwardEmail_Click);
        // 
        // btnClose
        // 
        this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnClose.Location = new System.Drawing.Point(713, 70);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(75, 23);
        this.btnClose.TabIndex = 2;
        this.btnClose.Text = "Close";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(btnClose_Click);
        // 
        // lblDescAddress
        // 
        this.lblDescAddress.AutoSize = true;
        this.lblDescAddress.Location = new System.Drawing.Point(12, 16);
        this.lblDescAddress.Name = "lblDescAddress";
        this.lblDescAddress.Size = new System.Drawing.Size(89, 15);
        this.lblDescAddress.TabIndex = 3;
        this.lblDescAddress.Text = "Correspondent:";
        // 
        // lblAddress
        // 
        this.lblAddress.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lblAddress.AutoEllipsis = true;
        this.lblAddress.Location = new System.Drawing.Point(107, 16);
        this.lblAddress.Name = "lblAddress";
        this.lblAddress.Size = new System.Drawing.Size(600, 15);
        this.lblAddress.TabIndex = 4;
        // 
        // lblDescSubject
        // 
        this.lblDescSubject.AutoSize = true;
        this.lblDescSubject.Location = new System.Drawing.Point(52, 45);
        this.lblDescSubject.Name = "lblDescSubject";
        this.lblDescSubject.Size = new System.Drawing.Size(49, 15);
        this.lblDescSubject.TabIndex = 5;
        this.lblDescSubject.Text = "Subject:";
        // 
        // lblSubject
        // 
        this.lblSubject.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lblSubject.AutoEllipsis = true;
        this.lblSubject.Location = new System.Drawing.Point(107, 45);
        this.lblSubject.Name = "lblSubject";
        this.lblSubject.Size = new System.Drawing.Size(600, 15);
        this.lblSubject.TabIndex = 6;
        // 
        // lblDescTimestamp
        // 
        this.lblDescTimestamp.AutoSize = true;
        this.lblDescTimestamp.Location = new System.Drawing.Point(67, 74);
        this.lblDescTimestamp.Name = "lblDescTimestamp";
        this.lblDescTimestamp.Size = new System.Drawing.Size(34, 15);
        this.lblDescTimestamp.TabIndex = 7;
        this.lblDescTimestamp.Text = "Date:";
        // 
        // lblTimestamp
        // 
        this.lblTimestamp.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.lblTimestamp.AutoEllipsis = true;
        this.lblTimestamp.Location = new System.Drawing.Point(107, 74);
        this.lblTimestamp.Name = "lblTimestamp";
        this.lblTimestamp.Size = new System.Drawing.Size(600, 15);
        this.lblTimestamp.TabIndex = 8;
        // 
        // tbContent
        // 
        this.tbContent.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.tbContent.BackColor = System.Drawing.SystemColors.Window;
        this.tbContent.Location = new System.Drawing.Point(0, 99);
        this.tbContent.Name = "tbContent";
        this.tbContent.ReadOnly = true;
        this.tbContent.Size = new System.Drawing.Size(800, 351);
        this.tbContent.TabIndex = 9;
        this.tbContent.Text = "";
        // 
        // EmailView
        // 
        this.Font = new System.Drawing.Font("Segoe UI", 9F);
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnClose;
        this.ClientSize = new System.Drawing.Size(800, 450);
        this.Controls.Add(this.tbContent);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.btnForwardEmail);
        this.Controls.Add(this.btnReplyTo);
        this.Controls.Add(this.lblTimestamp);
        this.Controls.Add(this.lblDescTimestamp);
        this.Controls.Add(this.lblSubject);
        this.Controls.Add(this.lblDescSubject);
        this.Controls.Add(this.lblAddress);
        this.Controls.Add(this.lblDescAddress);
        this.Name = "EmailView";
        this.Text = "Email Content";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EmailView_FormClosed);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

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
