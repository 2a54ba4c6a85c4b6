/*
 * Edits one stored draft. The constructor loads its recipient, subject and body from the server,
 * and a ten-second timer writes the fields back. Sending passes the fields to the server and
 * deletes the draft. Any close asks whether to keep the draft, unless a send has already cleared
 * the draft id.
 */
using EmailClient.Data;
using System;
using System.Windows.Forms;

namespace EmailClient.Monolith;

public partial class EditEmailWindow : Form
{
	readonly MailServer _server;
	private int _draftId;

	public EditEmailWindow(MailServer server, int draftId)
	{
		InitializeComponent();
		_server = server;
		_draftId = draftId;

		this.tbAddress.Text = _server.GetEmailRecipient(_draftId).Result;
		this.tbSubject.Text = _server.GetEmailSubject(_draftId).Result;
		this.tbContent.Text = _server.GetEmailContent(_draftId).Result;
	}

	private void btnSend_Click(object sender, EventArgs e)
	{
		SendEmail();
	}

	private void SendEmail()
	{
		_server.SendEmail(this.tbSubject.Text, this.tbContent.Text, this.tbAddress.Text);

		_server.DeleteEmail(_draftId);
		// Marks the draft as gone so the closing handler skips its keep-or-discard prompt.
		_draftId = -1;
		this.Close();
	}

	private void tUpdateDraft_Tick(object sender, EventArgs e)
	{
		UpdateDraft();
	}

	private void UpdateDraft()
	{
		_server.SetEmailRecipient(_draftId, this.tbAddress.Text);
		_server.SetEmailSubject(_draftId, this.tbSubject.Text);
		_server.SetEmailContent(_draftId, this.tbContent.Text);
	}

	private void EditEmailWindow_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (_draftId < 0)
			return;

		DialogResult result = MessageBox.Show("Do you want to preserve the email draft?", "Unsent Email Draft", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		// Cancel keeps the window open, Yes saves the fields into the draft, and No deletes it.
		if (result == DialogResult.Cancel)
			e.Cancel = true;
		else if (result == DialogResult.Yes)
			this.UpdateDraft();
		else
			_server.DeleteEmail(_draftId);
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void tbContent_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		// Ctrl+Enter in the body sends, just as the Send button does.
		if (e.KeyCode == Keys.Enter && e.Control)
			SendEmail();
	}

	private void EditEmailWindow_Shown(object sender, EventArgs e)
	{
		// When recipient and subject are both filled, as in a reply, the caret goes to the end of
		// the body. When only the recipient is filled, the subject field gets focus.
		if (!string.IsNullOrEmpty(this.tbAddress.Text))
			if (!string.IsNullOrEmpty(this.tbSubject.Text))
			{
				this.tbContent.Focus();
				this.tbContent.SelectionStart = this.tbContent.Text.Length;
				this.tbContent.SelectionLength = 0;
			}
			else
				this.tbSubject.Focus();
	}
}
