using System.ComponentModel;

namespace EmailClient.Monolith;
partial class EditEmailWindow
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
		btnCancel = new Button();
		btnSend = new Button();
		tbSubject = new TextBox();
		tbAddress = new TextBox();
		lblSubject = new Label();
		lblAddress = new Label();
		tbContent = new TextBox();
		tUpdateDraft = new System.Windows.Forms.Timer(components);
		SuspendLayout();
		// 
		// btnCancel
		// 
		btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(713, 40);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(75, 23);
		btnCancel.TabIndex = 7;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		btnCancel.Click += btnCancel_Click;
		// 
		// btnSend
		// 
		btnSend.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
		btnSend.DialogResult = DialogResult.OK;
		btnSend.Location = new Point(713, 12);
		btnSend.Name = "btnSend";
		btnSend.Size = new Size(75, 23);
		btnSend.TabIndex = 6;
		btnSend.Text = "Send";
		btnSend.UseVisualStyleBackColor = true;
		btnSend.Click += btnSend_Click;
		// 
		// tbSubject
		// 
		tbSubject.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
					| AnchorStyles.Right))));
		tbSubject.Location = new Point(67, 41);
		tbSubject.Name = "tbSubject";
		tbSubject.Size = new Size(640, 23);
		tbSubject.TabIndex = 3;
		// 
		// tbAddress
		// 
		tbAddress.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Left)
					| AnchorStyles.Right))));
		tbAddress.Location = new Point(67, 12);
		tbAddress.Name = "tbAddress";
		tbAddress.Size = new Size(640, 23);
		tbAddress.TabIndex = 1;
		// 
		// lblSubject
		// 
		lblSubject.AutoSize = true;
		lblSubject.Location = new Point(12, 44);
		lblSubject.Name = "lblSubject";
		lblSubject.Size = new Size(49, 15);
		lblSubject.TabIndex = 2;
		lblSubject.Text = "S&ubject:";
		// 
		// lblAddress
		// 
		lblAddress.AutoSize = true;
		lblAddress.Location = new Point(39, 15);
		lblAddress.Name = "lblAddress";
		lblAddress.Size = new Size(22, 15);
		lblAddress.TabIndex = 0;
		lblAddress.Text = "&To:";
		// 
		// tbContent
		// 
		tbContent.AcceptsReturn = true;
		tbContent.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
					| AnchorStyles.Left)
					| AnchorStyles.Right)));
		tbContent.Location = new Point(0, 70);
		tbContent.Multiline = true;
		tbContent.Name = "tbContent";
		tbContent.Size = new Size(800, 380);
		tbContent.TabIndex = 5;
		tbContent.PreviewKeyDown += tbContent_PreviewKeyDown;
		// 
		// tUpdateDraft
		// 
		tUpdateDraft.Enabled = true;
		tUpdateDraft.Interval = 10000;
		tUpdateDraft.Tick += tUpdateDraft_Tick;
		// 
		// EditEmailWindow
		// 
		AcceptButton = btnSend;
		Font = new Font("Segoe UI", 9F);
		AutoScaleDimensions = new SizeF(7F, 15F);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = btnCancel;
		ClientSize = new Size(800, 450);
		Controls.Add(btnCancel);
		Controls.Add(tbContent);
		Controls.Add(btnSend);
		Controls.Add(lblSubject);
		Controls.Add(lblAddress);
		Controls.Add(tbSubject);
		Controls.Add(tbAddress);
		Name = "EditEmailWindow";
		Text = "Compose Email";
		FormClosing += EditEmailWindow_FormClosing;
		Shown += EditEmailWindow_Shown;
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion

	private Button btnCancel;
	private Button btnSend;
	private TextBox tbSubject;
	private TextBox tbAddress;
	private Label lblSubject;
	private Label lblAddress;
	private TextBox tbContent;
	private System.Windows.Forms.Timer tUpdateDraft;
}
