/*
 * Renders mail folders as a tree and one folder's emails as a list, and turns control events into
 * events that carry no data. Each node or item holds its id twice: as a string key in Name for
 * Find and RemoveByKey, and as an int in Tag for reading the selection. A folder can only be added
 * once its parent id is already in the tree. Listeners read SelectedFolderId, SelectedEmailId and
 * EmailContent to learn what changed.
 */
using System.ComponentModel;
using EmailClient.Data;

namespace EmailClient.MVP.View;

public partial class AccountView : Form, IAccountView
{
    public event EventHandler? SelectedFolderChanged;
    public event EventHandler? SelectedEmailChanged;

    public event EventHandler? ComposeEmailExecuted;
    public event EventHandler? ReplyToExecuted;
    public event EventHandler? ForwardToExecuted;
    public event EventHandler? RefreshFolderExecuted;
    public event EventHandler? RefreshAccountExecuted;
    public event EventHandler? ShowEmailExecuted;

    /// <summary>
    /// Built once from the list's font and shared by every unread item; it is not rebuilt if the
    /// list font changes later.
    /// </summary>
    private Font _boldItemFont;
    
    public AccountView()
    {
        InitializeComponent();
        _boldItemFont = new Font(lvFolderEmails.Font, FontStyle.Bold);
    }

    /// <summary>
    /// -1 means the root level; otherwise the children of the first node at any depth whose key
    /// matches, e.g. parentId 5 finds the node named "5"; null when none exists, and AddFolder then
    /// adds nothing.
    /// </summary>
    private TreeNodeCollection? FindParentNodeCollection(int parentId) =>
        parentId == -1 ? tvAccountFolders.Nodes :
            tvAccountFolders.Nodes.Find(parentId.ToString(), true) is [{ Nodes: var nodes }, ..] ? nodes : null;


    public void AddFolder(int id, string name, int parentId = -1)
    {
        if (FindParentNodeCollection(parentId) is TreeNodeCollection nodeCollection)
        {
            var node = new TreeNode(name) { Name = id.ToString(), Tag = id };
            nodeCollection.Add(node);
        }
    }

    public void RemoveFolder(int id, int parentId = -1)
    {
        // Only the given parent's direct children are searched, so a wrong parentId leaves the
        // folder in place.
        if (FindParentNodeCollection(parentId) is not TreeNodeCollection nodeCollection)
            return;

        nodeCollection.RemoveByKey(id.ToString());
    }

    public void UpdateFolder(int id, string name)
    {
        if (tvAccountFolders.Nodes.Find(id.ToString(), true) is [var node, ..])
            node.Text = name;
    }

    public void ClearEmails()
    {
        lvFolderEmails.Items.Clear();
        // The content pane is cleared too, so no body from the previous folder stays visible.
        tbEmailContent.Clear();
    }

    public void AddEmail(int id, string subject, string address, string date, bool isUnread)
    {
        // Cell order must match the column headers: unread marker, subject, correspondent, date.
        var item = new ListViewItem([isUnread ? "*" : "", subject, address, date])
        {
            Name = id.ToString(), Tag = id,
            Font = ChooseItemFont(isUnread)
        };

        lvFolderEmails.Items.Add(item);
        lvFolderEmails.View = System.Windows.Forms.View.Details;
    }

    private Font ChooseItemFont(bool isUnread) => isUnread ? _boldItemFont : lvFolderEmails.Font;

    public void RemoveEmail(int id) => lvFolderEmails.Items.RemoveByKey(id.ToString());

    public void UpdateEmail(int id, string subject, string address, string date, bool isUnread)
    {
        // false limits the match to item keys; SubItems[0] is the item's own first column, the
        // unread marker.
        if (lvFolderEmails.Items.Find(id.ToString(), false) is [var item, ..])
        {
            item.SubItems[0].Text = isUnread ? "*" : "";
            item.SubItems[1].Text = subject;
            item.SubItems[2].Text = address;
            item.SubItems[3].Text = date;
            item.Font = ChooseItemFont(isUnread);
        }
    }

    /// <summary>
    /// -1 when nothing is selected or the node's Tag is not a non-negative int.
    /// </summary>
    public int SelectedFolderId => tvAccountFolders.SelectedNode?.Tag is int id and >= 0 ? id : -1;

    /// <summary>
    /// Uses the first selected item only; -1 when the selection is empty.
    /// </summary>
    public int SelectedEmailId => lvFolderEmails.SelectedItems is [{ Tag: int id and >= 0 }, ..] ? id : -1;

    [DefaultValue("")]
    public string EmailContent { get => tbEmailContent.Text; set => tbEmailContent.Text = value; }

    [DefaultValue(true)]
    public bool DraftCommandsEnabled
    {
        // The setter always sets Reply and Forward together, so reading Reply alone stands for
        // both.
        get => btnReplyTo.Enabled;
        set => btnReplyTo.Enabled = btnForwardEmail.Enabled = value;
    }

    [DefaultValue(true)]
    public bool RefreshCommandEnabled
    {
        get => btnRefreshFolder.Enabled;
        set => btnRefreshFolder.Enabled = value;
    }

    protected virtual void OnSelectedFolderChanged() => SelectedFolderChanged?.Invoke(this, EventArgs.Empty);

    protected virtual void OnSelectedEmailChanged() => SelectedEmailChanged?.Invoke(this, EventArgs.Empty);

    protected virtual void OnComposeEmailExecuted() => ComposeEmailExecuted?.Invoke(this, EventArgs.Empty);

    protected virtual void OnReplyToExecuted() => ReplyToExecuted?.Invoke(this, EventArgs.Empty);

    protected virtual void OnForwardToExecuted() => ForwardToExecuted?.Invoke(this, EventArgs.Empty);

    protected virtual void OnRefreshFolderExecuted() => RefreshFolderExecuted?.Invoke(this, EventArgs.Empty);

    protected virtual void OnRefreshAccountExecuted() => RefreshAccountExecuted?.Invoke(this, EventArgs.Empty);
    
    protected virtual void OnShowEmailExecuted() => ShowEmailExecuted?.Invoke(this, EventArgs.Empty);

    private void btnRefreshFolder_Click(object sender, EventArgs e)
    {
        OnRefreshFolderExecuted();
    }

    private void btnNewEmail_Click(object sender, EventArgs e)
    {
        OnComposeEmailExecuted();
    }

    private void btnReplyTo_Click(object sender, EventArgs e)
    {
        OnReplyToExecuted();
    }

    private void btnForwardEmail_Click(object sender, EventArgs e)
    {
        OnForwardToExecuted();
    }

    private void tvAccountFolders_AfterSelect(object sender, TreeViewEventArgs e)
    {
        OnSelectedFolderChanged();
    }

    private void lvFolderEmails_SelectedIndexChanged(object sender, EventArgs e)
    {
        // ListView raises this when items are deselected as well, so SelectedEmailId can read -1
        // inside handlers.
        OnSelectedEmailChanged();
    }

    private void tRefreshAll_Tick(object sender, EventArgs e)
    {
        // The timer is enabled from construction and ticks every 30000 ms, i.e. every 30 seconds.
        OnRefreshAccountExecuted();
    }

    private void lvFolderEmails_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        // Double-clicking empty space hits no item and raises nothing; only the event is raised,
        // not the id.
        if (lvFolderEmails.HitTest(e.Location) is { Item.Tag: int id and >= 0 })
            OnShowEmailExecuted();
    }
}
