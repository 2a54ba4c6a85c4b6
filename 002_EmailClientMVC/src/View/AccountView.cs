/*
 * Keeps a folder tree and an email list in step with an observable account model and passes user
 * commands on to the controller. The constructor builds tree nodes from the model's folders and
 * subscribes to each folder's property and subfolder-collection changes, and those handlers find
 * the matching node through the folder stored in its Tag. Selecting a folder fills the list view
 * and subscribes to its email collection and to each listed email. ClearEmailList removes those
 * subscriptions before the list is refilled. Selecting an email shows its content and asks the
 * controller to mark it read, while the toolbar, double-click and refresh timer call other
 * controller methods.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using EmailClient.DomainModel;

namespace EmailClient.MVC.View
{
	public partial class AccountView: Form
	{
		readonly IAccountController _controller;
		readonly IAccountModel _model;
		readonly Font _boldItemFont;
		/// <summary>
		/// Used both when a row is created and when a Timestamp change is reported, so the Date
		/// column keeps one format.
		/// </summary>
		readonly string _timestampFormat = "yyyy-MM-dd HH:mm";

		public AccountView(IAccountController controller)
		{
			InitializeComponent();
			// Derived from the list view's own font so that unread rows differ only in weight.
			_boldItemFont = new Font(lvFolderEmails.Font, FontStyle.Bold);
			_controller = controller;
			_model = _controller.Account;
			AddFolderTreeNodes(tvAccountFolders.Nodes, _model.Folders);
			// Only the root collection is subscribed here; nested subfolder collections are
			// subscribed in CreateFolderTreeNode, and both kinds reach UpdateSubfolders, which
			// tells them apart by the sender.
			_controller.Account.Folders.CollectionChanged += UpdateSubfolders;
		}

		#region Folder list handling
		void AddFolderTreeNodes(TreeNodeCollection nodes, IEnumerable<Folder> folders)
		{
			foreach (Folder folder in folders)
				nodes.Add(CreateFolderTreeNode(folder));
		}

		/// <summary>
		/// Builds the node and its whole subtree recursively. The Tag holds the folder, and every
		/// lookup below compares Tags by reference.
		/// </summary>
		TreeNode CreateFolderTreeNode(Folder folder)
		{
			var node = new TreeNode(folder.Name);
			AddFolderTreeNodes(node.Nodes, folder.SubFolders);
			folder.PropertyChanged += UpdateFolder;
			folder.SubFolders.CollectionChanged += UpdateSubfolders;
			node.Tag = folder;
			return node;
		}

		/// <summary>
		/// Searches the whole tree for the sender's node, because the handler is shared by every
		/// folder at every depth.
		/// </summary>
		void UpdateFolder(object sender, PropertyChangedEventArgs e)
		{
			if (sender is not Folder folder)
				return;
			var node = FindTreeNode(tvAccountFolders.Nodes, folder);
			if (node == null)
				return;
			node.Text = folder.Name;
		}

		void UpdateSubfolders(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Moves are ignored, so the tree order can differ from the collection order. New
			// folders are always appended at the end of the node list, whatever their index.
			if (e.Action == NotifyCollectionChangedAction.Move)
				return;
			var nodes = FindTreeNodesCollection((ObservableCollection<Folder>)sender);
			if (nodes == null)
				return;
			if (e.NewItems != null)
			{
				foreach (Folder folder in e.NewItems)
					nodes.Add(CreateFolderTreeNode(folder));
			}
			if (e.OldItems != null)
			{
				// The counter steps back after each removal so the item that shifts into the freed
				// index is still checked.
				for (int i = 0; i < nodes.Count; i++)
					if (e.OldItems.Contains(nodes[i].Tag))
					{
						nodes.RemoveAt(i);
						i--;
					}
				foreach (Folder folder in e.OldItems)
				{
					// Unsubscribes the removed folder and its whole subtree so they no longer
					// update the tree. If the removed folder is the one being listed, the email
					// pane is emptied.
					UnlinkHandlers(folder);
					if (folder == lvFolderEmails.Tag)
						ClearEmailList();
				}
			}
		}

		void UnlinkHandlers(Folder folder)
		{
			folder.SubFolders.CollectionChanged -= UpdateSubfolders;
			folder.PropertyChanged -= UpdateFolder;
			foreach (Folder subFolder in folder.SubFolders)
				UnlinkHandlers(subFolder);
		}

		TreeNode? FindTreeNode(TreeNodeCollection nodes, Folder folder)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag == folder)
					return node;
				var result = FindTreeNode(node.Nodes, folder);
				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>
		/// The root collection has no owning node, so it is matched by reference against the model.
		/// Any other collection is found through the node whose folder owns it as SubFolders.
		/// </summary>
		TreeNodeCollection? FindTreeNodesCollection(ObservableCollection<Folder> folders)
		{
			if (ReferenceEquals(folders, _model.Folders))
				return tvAccountFolders.Nodes;
			else
				return FindTreeNodesCollection(tvAccountFolders.Nodes, folders);
		}

		TreeNodeCollection? FindTreeNodesCollection(TreeNodeCollection nodes, ObservableCollection<Folder> folders)
		{
			foreach (TreeNode node in nodes)
			{
				var folder = node.Tag as Folder;
				if (folder != null && folder.SubFolders == folders)
					return node.Nodes;
				var result = FindTreeNodesCollection(node.Nodes, folders);
				if (result != null)
					return result;
			}
			return null;
		}
		#endregion

		#region Email list handling
		/// <summary>
		/// The previous folder is cleared first so its handlers are detached. A null folder, for
		/// example from a node without a folder Tag, disables Refresh and leaves the list empty.
		/// </summary>
		void SetEmailList(Folder? f)
		{
			ClearEmailList();
			btnRefreshFolder.Enabled = f != null;
			if (f == null)
				return;
			lvFolderEmails.Tag = f;
			foreach (Email email in f.Emails)
				lvFolderEmails.Items.Add(CreateEmailListItem(email));
			f.Emails.CollectionChanged += UpdateEmailList;
		}

		/// <summary>
		/// Detaches the collection handler and every per-email handler before clearing the rows.
		/// SetEmail(null) then empties the content pane and disables Reply and Forward.
		/// </summary>
		void ClearEmailList()
		{
			var folder = lvFolderEmails.Tag as Folder;
			if (folder != null)
				folder.Emails.CollectionChanged -= UpdateEmailList;
			lvFolderEmails.Tag = null;
			foreach (ListViewItem item in lvFolderEmails.Items)
			{
				var email = item.Tag as Email;
				if (email != null)
					email.PropertyChanged -= UpdateEmail;
			}
			lvFolderEmails.Items.Clear();
			SetEmail(null);
		}

		ListViewItem CreateEmailListItem(Email email)
		{
			// Cell order must match the column order, because UpdateEmail finds cells by each
			// column header's Index.
			var item = new ListViewItem(new[] {
				email.IsUnread? "*": string.Empty,
				email.Subject,
				email.Recipient,
				email.Timestamp.ToString(_timestampFormat),
			})
			{ Tag = email };
			if (email.IsUnread)
				item.Font = _boldItemFont;
			email.PropertyChanged += UpdateEmail;
			return item;
		}

		void UpdateEmailList(object? sender, NotifyCollectionChangedEventArgs e)
		{
			// Removals are handled before additions, so a Replace removes the old row and appends
			// the new one at the end.
			if (e.Action == NotifyCollectionChangedAction.Move)
				return;
			if (e.OldItems != null)
			{
				foreach (Email email in e.OldItems)
				{
					email.PropertyChanged -= UpdateEmail;
					var item = FindListItem(email);
					if (item != null)
						lvFolderEmails.Items.Remove(item);
					if (tbEmailContent.Tag == email)
						SetEmail(null);
				}
			}
			if (e.NewItems != null)
			{
				foreach (Email email in e.NewItems)
					lvFolderEmails.Items.Add(CreateEmailListItem(email));
			}
		}

		ListViewItem? FindListItem(Email e)
		{
			foreach (ListViewItem item in lvFolderEmails.Items)
				if (item.Tag == e)
					return item;
			return null;
		}

		/// <summary>
		/// Rewrites only the cell named by the property. Content goes to the text box only when
		/// this email is the one being displayed.
		/// </summary>
		void UpdateEmail(object? sender, PropertyChangedEventArgs e)
		{
			if (sender is not Email email)
				return;
			var item = FindListItem(email);
			if (item == null)
				return;
			switch (e.PropertyName)
			{
				case nameof(Email.IsUnread):
					item.SubItems[chUnread.Index].Text = email.IsUnread ? "*" : string.Empty;
					item.Font = email.IsUnread ? _boldItemFont : lvFolderEmails.Font;
					break;
				case nameof(Email.Subject):
					item.SubItems[chSubject.Index].Text = email.Subject;
					break;
				case nameof(Email.Recipient):
					item.SubItems[chAddress.Index].Text = email.Recipient;
					break;
				case nameof(Email.Timestamp):
					item.SubItems[chTimestamp.Index].Text = email.Timestamp.ToString(_timestampFormat);
					break;
				case nameof(Email.Content):
					if (tbEmailContent.Tag == email)
						tbEmailContent.Text = email.Content;
					break;
			}
		}
		#endregion

		void SetEmail(Email? e)
		{
			// The text box Tag records the displayed email, and the Reply, Forward and
			// list-removal code all read it.
			tbEmailContent.Tag = e;
			tbEmailContent.Text = e?.Content;
			if (e != null)
				_controller.SetAsRead(e);
			btnReplyTo.Enabled = btnForwardEmail.Enabled = e != null;
		}

		private void btnRefreshFolder_Click(object sender, EventArgs e)
		{
			if (tvAccountFolders.SelectedNode is TreeNode node
				&& node.Tag is Folder folder)
				_controller.Refresh(folder);
		}

		private void btnNewEmail_Click(object sender, EventArgs e)
		{
			_controller.ComposeNewEmail(this);
		}

		private void btnReplyTo_Click(object sender, EventArgs e)
		{
			if (tbEmailContent.Tag is Email email)
				_controller.ComposeReplyEmail(email, this);
		}

		private void tvAccountFolders_AfterSelect(object sender, TreeViewEventArgs e)
		{
			var folder = e.Node?.Tag as Folder;
			SetEmailList(folder);
		}

		private void btnForwardEmail_Click(object sender, EventArgs e)
		{
			if (tbEmailContent.Tag is Email email)
				_controller.ComposeForwardEmail(email, this);
		}

		private void lvFolderEmails_SelectedIndexChanged(object sender, EventArgs e)
		{
			Email? email = null;
			// Only the first selected row is used, and an empty selection clears the content pane.
			if (lvFolderEmails.SelectedItems.Count > 0)
				email = lvFolderEmails.SelectedItems[0].Tag as Email;
			SetEmail(email);
		}

		private void lvFolderEmails_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// HitTest limits the action to a row under the pointer, so a double-click on empty
			// space does nothing.
			var item = lvFolderEmails.HitTest(e.Location).Item;
			if (item != null
				&& item.Tag is Email email)
				_controller.ShowEmailDetails(email, this);
		}

		private void tRefreshAll_Tick(object sender, EventArgs e)
		{
			_controller.RefreshAll();
		}
	}
}
