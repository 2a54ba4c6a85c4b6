/*
 * Drives the main window against one MailServer bound to a fixed account address. On load the
 * folder tree is built recursively from the server. Selecting a folder, pressing Refresh or each
 * thirty-second timer tick rebuilds that folder's message list, and the selected message is kept
 * by id. Selecting a message shows its text and marks it read. Compose, reply and forward each add
 * a message to the folder named Drafts and open an editor on it, and double-clicking a message in
 * that folder reopens it for editing.
 */
using EmailClient.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EmailClient.Monolith;

public partial class MainWindow : Form
{
	MailServer _server;
	// One bold font serves every unread row, so rebuilding the list makes no new fonts.
	Font? _unreadFont;

	public MainWindow()
	{
		InitializeComponent();

		_server = new MailServer("user@mail.example");
	}

	private void MainWindow_Load(object sender, EventArgs e)
	{
		List<int> folders = _server.GetFolders().Result.ToList();
		foreach (int folder in folders)
			tvAccountFolders.Nodes.Add(this.CreateFolderNode(folder));
	}

	private TreeNode CreateFolderNode(int folderId)
	{
		string? folderName = _server.GetFolderName(folderId).Result;
		// The folder id kept in Tag is what selection, refresh and the draft lookup read back.
		// Subfolders are added by recursion, so the whole tree loads at once.
		TreeNode node = new TreeNode(folderName) { Tag = folderId };

		List<int> subfolders = _server.GetSubFolders(folderId).Result.ToList();
		foreach (int subfolder in subfolders)
			node.Nodes.Add(CreateFolderNode(subfolder));

		return node;
	}

	private void tvAccountFolders_AfterSelect(object sender, TreeViewEventArgs e)
	{
		// A node without an int Tag gives -1, which empties the list and disables Refresh.
		int id = -1;
		if (e.Node is TreeNode node && node.Tag is int folderId)
			id = folderId;

		LoadFolderEmails(id);
	}

	int SelectedEmailId
	{
		// Id of the first selected row, or -1 when nothing is selected or the row has no int Tag.
		get =>
			this.lvFolderEmails.SelectedItems.Count > 0
				? this.lvFolderEmails.SelectedItems[0] is ListViewItem item
				  && item.Tag is int x
					? x
					: -1
				: -1;
	}

	int SelectedFolderId
	{
		get =>
			this.tvAccountFolders.SelectedNode is TreeNode node
				&& node.Tag is int x
				? x
				: -1;
	}

	void LoadFolderEmails(int folderId)
	{
		// The selection is captured before the clear so the same message can be reselected after
		// the rebuild, for example after a timer refresh.
		int lastSelectedId = this.SelectedEmailId;
		lvFolderEmails.SelectedItems.Clear();

		lvFolderEmails.Items.Clear();
		if (folderId >= 0)
		{
			List<int> emails = _server.GetFolderEmails(folderId).Result.ToList();
			foreach (int emailId in emails)
			{
				// A true status means unread and adds the asterisk and bold font. Selecting the
				// row sets the status back to false.
				bool isUnread = _server.GetEmailStatus(emailId).Result;
				string address = _server.GetEmailRecipient(emailId).Result;
				// On received mail the recipient is the account itself, so the sender is shown
				// instead. Sent mail keeps its recipient.
				if (address == _server.Address)
					address = _server.GetEmailSender(emailId).Result;

				ListViewItem item = new ListViewItem([
					isUnread ? "*" : string.Empty,
					_server.GetEmailSubject(emailId).Result ?? string.Empty,
					address ?? string.Empty,
					_server.GetEmailTimestamp(emailId).Result
						.ToString("yyyy-MM-dd HH:mm")
				])
				{
					Tag = emailId
				};

				if (isUnread)
					item.Font = _unreadFont ??= new Font(this.lvFolderEmails.Font, FontStyle.Bold);
				lvFolderEmails.Items.Add(item);
				if (emailId == lastSelectedId)
					item.Selected = true;
			}

			this.btnRefreshFolder.Enabled = true;
		}
		else this.btnRefreshFolder.Enabled = false;
	}

	private void lvFolderEmails_SelectedIndexChanged(object sender, EventArgs e)
	{
		this.tbEmailContent.Clear();
		if (lvFolderEmails.SelectedItems.Count > 0)
		{
			ListViewItem selectedItem = lvFolderEmails.SelectedItems[0];
			if (selectedItem.Tag is int selectedEmailId)
			{
				this.tbEmailContent.Text = _server.GetEmailContent(selectedEmailId).Result;

				var readstatus = selectedItem.SubItems[0];
				// Only rows still showing the asterisk reach the server. The marker, status and
				// font are cleared together, so reselecting the row makes no further call.
				if (readstatus.Text.Length > 0)
				{
					this._server.SetEmailStatus(selectedEmailId, false);
					readstatus.Text = string.Empty;
					selectedItem.Font = null;
				}
			}

			this.btnReplyTo.Enabled = this.btnForwardEmail.Enabled = true;
		}
		else
			this.btnReplyTo.Enabled = this.btnForwardEmail.Enabled = false;
	}

	private void RefreshFolder_Fired(object? sender, EventArgs e)
	{
		LoadFolderEmails(this.SelectedFolderId);
	}

	/// <summary>
	/// Searches depth-first by display text for the first node named Drafts, checking each node
	/// before its children. It returns -1 when no such node exists, and compose, reply and forward
	/// then do nothing.
	/// </summary>
	private int FindDraftFolder(TreeNodeCollection nodes)
	{
		foreach (TreeNode node in nodes)
		{
			if (node.Text == "Drafts")
				return node.Tag is int id ? id : 0;
			int descendentId = this.FindDraftFolder(node.Nodes);
			if (descendentId >= 0)
				return descendentId;
		}
		return -1;
	}

	private void btnNewEmail_Click(object sender, EventArgs e)
	{
		int folderId = FindDraftFolder(tvAccountFolders.Nodes);
		if (folderId < 0)
			return;
		int draftId = _server.AddEmail(folderId).Result.id;
		ShowDraftEdit(draftId);
	}

	void ShowDraftEdit(int draftId)
	{
		var cmpWindow = new EditEmailWindow(_server, draftId);
		cmpWindow.Owner = this;
		cmpWindow.Show();
	}

	void ShowEmailView(int emailId)
	{
		var viewWindow = new ViewEmailForm(_server, emailId);
		viewWindow.Owner = this;
		viewWindow.Show();
	}

	private void lvFolderEmails_MouseDoubleClick(object sender, MouseEventArgs e)
	{
		ListViewHitTestInfo info = this.lvFolderEmails.HitTest(e.Location);
		// Double-clicks outside any row, or on a row without an int Tag, are ignored.
		if (info is { Item.Tag: int emailId } == false)
			return;

		var folderId = this.SelectedFolderId;
		// Messages in the Drafts folder reopen in the editor, and all others open in the view
		// form.
		if (folderId >= 0 && folderId == this.FindDraftFolder(tvAccountFolders.Nodes))
			this.ShowDraftEdit(emailId);
		else this.ShowEmailView(emailId);
	}

	internal void ShowReplyEdit(int emailId)
	{
		if (emailId < 0)
			return;
		int folderId = FindDraftFolder(tvAccountFolders.Nodes);
		if (folderId < 0)
			return;
		int draftId = _server.AddEmail(folderId).Result.id;

		string recipientAddress = _server.GetEmailSender(emailId).Result;
		_server.SetEmailRecipient(draftId, recipientAddress);
		_server.SetEmailSender(draftId, _server.Address);
		// Every line ending becomes a line break followed by "> ". For example, a header plus body
		// "hi\nbye" gives an unprefixed header line, then "> hi" and "> bye". A final line break
		// leaves room for the reply text.
		_server.SetEmailContent(
			draftId,
			$"{recipientAddress} at {
				_server.GetEmailTimestamp(emailId).Result.ToString("yyyy-MM-dd HH:mm")} sent:\n{
				_server.GetEmailContent(emailId).Result
			}".ReplaceLineEndings(Environment.NewLine + "> ") + Environment.NewLine
		);
		_server.SetEmailSubject(
			draftId,
			"Re: " + _server.GetEmailSubject(emailId).Result
		);
		var cmpWindow = new EditEmailWindow(_server, draftId);
		cmpWindow.Owner = this;
		cmpWindow.Show();
	}

	internal void ShowForwardEdit(int emailId)
	{
		if (emailId < 0)
			return;
		int folderId = FindDraftFolder(tvAccountFolders.Nodes);
		if (folderId < 0)
			return;
		int draftId = _server.AddEmail(folderId).Result.id;

		_server.SetEmailSender(draftId, _server.Address);
		// ReplaceLineEndings turns the literal's and the original body's line breaks into
		// Environment.NewLine. The literal's trailing empty line leaves one line break after the
		// closing ----.
		_server.SetEmailContent(
			draftId,
			$"""
			----
			{_server.GetEmailSender(emailId).Result} at {_server.GetEmailTimestamp(emailId).Result.ToString("yyyy-MM-dd HH:mm")} sent:

			{_server.GetEmailContent(emailId).Result}
			----

			""".ReplaceLineEndings()
		);
		_server.SetEmailSubject(
			draftId,
			"Fwd: " + _server.GetEmailSubject(emailId).Result
		);
		var cmpWindow = new EditEmailWindow(_server, draftId);
		cmpWindow.Owner = this;
		cmpWindow.Show();
	}

	private void btnReplyTo_Click(object sender, EventArgs e)
	{
		this.ShowReplyEdit(this.SelectedEmailId);
	}

	private void btnForwardEmail_Click(object sender, EventArgs e)
	{
		this.ShowForwardEdit(this.SelectedEmailId);
	}
}
