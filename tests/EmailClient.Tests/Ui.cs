using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EmailClient.Tests;

/// <summary>
/// Drives the Windows Forms programs as a user would: finds named controls, lets the message
/// loop run, and answers the next message box by clicking one of its buttons.
/// </summary>
static class Ui
{
    public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

    public static ToolStripItem Tool(Form form, string name) => Find<ToolStrip>(form, "tsCommands").Items[name];

    public static T Show<T>(T form) where T : Form
    {
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>The newest open form of the type, or null.</summary>
    public static T? Opened<T>() where T : Form
    {
        Application.DoEvents();
        return Application.OpenForms.OfType<T>().LastOrDefault();
    }

    public static void Select(TreeView tree, string path)
    {
        var nodes = tree.Nodes;
        TreeNode? node = null;
        foreach (var name in path.Split('/'))
            nodes = (node = nodes.Cast<TreeNode>().Single(n => n.Text == name)).Nodes;
        tree.SelectedNode = node;
        Application.DoEvents();
    }

    public static ListViewItem Row(ListView list, string subject) => list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == subject);

    public static void Select(ListViewItem row)
    {
        row.ListView.SelectedItems.Clear();
        row.Selected = true;
        Application.DoEvents();
    }

    /// <summary>A double-click's first click selects the row, as it does for a user.</summary>
    public static void DoubleClick(ListViewItem row)
    {
        Select(row);
        var at = row.Bounds.Location + new Size(2, 2);
        typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!
            .Invoke(row.ListView, [new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0)]);
        Application.DoEvents();
    }

    /// <summary>
    /// Does the action and clicks the button that gives this answer on the message box it shows.
    /// </summary>
    public static void Answer(DialogResult answer, Action action)
    {
        using var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (_, _) =>
        {
            if (Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm") is not Form box)
                return;
            timer.Stop();
            box.Controls.OfType<Button>().Single(b => b.Text == answer.ToString()).PerformClick();
        };
        timer.Start();
        action();
        Application.DoEvents();
    }

    /// <summary>Closes what a test left open; editors are told to keep their drafts.</summary>
    public static void CloseAll()
    {
        foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            Answer(DialogResult.Yes, form.Close);
    }
}

/// <summary>
/// Base of the programs' job tests: the main window's named controls, the folder tree every
/// program opens with and the reply every program drafts; whatever a test leaves open is closed
/// after it. TEditor and TView are the program's editor and message windows.
/// </summary>
public abstract class MainWindowTests<TEditor, TView> : IDisposable where TEditor : Form where TView : Form
{
    protected static readonly string NL = Environment.NewLine;

    protected abstract Form Main { get; }
    protected TreeView Tree => Ui.Find<TreeView>(Main, "tvAccountFolders");
    protected ListView List => Ui.Find<ListView>(Main, "lvFolderEmails");

    public void Dispose() => Ui.CloseAll();

    [Fact]
    public void OpenTheAccountShowsTheFolderTree()
    {
        Assert.Equal(["Inbox", "Sent", "Trash", "Spam"], Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal("Drafts", Tree.Nodes[1].Nodes.Cast<TreeNode>().Single().Text);
    }

    [Fact]
    public void ReplyFromTheMainWindowAndFromTheMessageWindow()
    {
        FromMainAndMessageWindow("btnReplyTo", editor =>
        {
            Assert.Equal("sender0@mail.example", Text(editor, "tbAddress"));
            Assert.Equal("Re: Diverse directional success", Text(editor, "tbSubject"));
            Assert.Equal($"sender0@mail.example at 2021-08-01 15:43 sent:{NL}> Duis bibendum. Morbi non quam nec dui luctus rutrum. Nulla tellus.{NL}", Text(editor, "tbContent"));
        });
    }

    /// <summary>
    /// Selects the first Inbox email and presses the button in the main window, then in the
    /// email's own window, checking the editor that each opens.
    /// </summary>
    protected void FromMainAndMessageWindow(string button, Action<TEditor> check)
    {
        Ui.Select(Tree, "Inbox");
        var row = Ui.Row(List, "Diverse directional success");
        Ui.Select(row);
        Click(button);
        check(Ui.Opened<TEditor>()!);

        Ui.DoubleClick(row);
        Press(Ui.Opened<TView>()!, button);
        check(Ui.Opened<TEditor>()!);
    }

    protected static string Text(Form form, string name) => Ui.Find<Control>(form, name).Text;

    protected static string Columns(ListViewItem row) => string.Join("|", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

    protected void Click(string tool)
    {
        Ui.Tool(Main, tool).PerformClick();
        Application.DoEvents();
    }

    protected static void Type(Form editor, string recipient, string subject, string content)
    {
        Ui.Find<Control>(editor, "tbAddress").Text = recipient;
        Ui.Find<Control>(editor, "tbSubject").Text = subject;
        Ui.Find<Control>(editor, "tbContent").Text = content;
    }

    protected static void Press(Form form, string button)
    {
        Ui.Find<Button>(form, button).PerformClick();
        Application.DoEvents();
    }
}

