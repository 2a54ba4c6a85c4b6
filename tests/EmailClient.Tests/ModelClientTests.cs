/*
 * Shared job tests for the two clients built over a model layer. Both run on a MailServer, so each
 * test can check the server as well as the windows. A derived class builds its main window over
 * the Server field in its constructor and states through Correspondent which address its rows and
 * message window show. Tests act through Ui and the helpers in MainWindowTests, then compare list
 * rows, editor fields and server reads. In these clients, changes made on the server reach the
 * list when btnRefreshFolder is clicked.
 */
using EmailClient.Data;
using Xunit;

namespace EmailClient.Tests;

/// <summary>
/// The eight jobs of the two programs over a model layer (002 MVC, 003 MVP), which share their
/// controls' names; each derived class starts its program over Server as its Program does.
/// </summary>
public abstract class ModelClientTests<TEditor, TView> : MainWindowTests<TEditor, TView> where TEditor : Form where TView : Form
{
    /// <summary>
    /// One server per test instance; the derived constructors hand it to the program, so reads here
    /// see what the program wrote.
    /// </summary>
    protected readonly MailServer Server = new("user@mail.example");

    /// <summary>The address the program shows for the seeded received email senderN.</summary>
    protected abstract string Correspondent(int sender);

    /// <summary>
    /// The subjects of a folder's emails in server order, read straight from the server.
    /// </summary>
    string[] ServerSubjects(int folderId) => Server.GetFolderEmails(folderId).Result.Select(id => Server.GetEmailSubject(id).Result).ToArray();

    [Fact]
    public void ListAFolderAndRefreshIt()
    {
        Ui.Select(Tree, "Inbox");

        // Each row's columns are joined with "|": a "*" for unread, then subject, correspondent
        // and timestamp.
        Assert.Equal(
            [$"*|Diverse directional success|{Correspondent(0)}|2021-08-01 15:43",
             $"|Cross-group real-time frame|{Correspondent(1)}|2021-07-23 06:10",
             $"*|Configurable actuating extranet|{Correspondent(2)}|2021-07-26 06:15"],
            List.Items.Cast<ListViewItem>().Select(Columns));
        Assert.True(List.Items[0].Font.Bold);

        // An add, a change and a delete all happen on the server. The refresh must show all three,
        // keeping surviving rows in place and appending the new email.
        var added = Server.AddEmail(0).Result.id;
        Server.SetEmailSubject(added, "New on the server");
        Server.SetEmailSubject(1, "Changed on the server");
        Server.DeleteEmail(2);
        Click("btnRefreshFolder");

        Assert.Equal(["Diverse directional success", "Changed on the server", "New on the server"],
            List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
    }

    [Fact]
    public void ReadAMessageMarksItRead()
    {
        Ui.Select(Tree, "Inbox");
        var row = Ui.Row(List, "Diverse directional success");

        // Selecting the row alone marks it read: the star and the bold go, and the server's status
        // becomes false.
        Ui.Select(row);

        Assert.Equal("Duis bibendum. Morbi non quam nec dui luctus rutrum. Nulla tellus.", Text(Main, "tbEmailContent"));
        Assert.Equal("", row.Text);
        Assert.False(row.Font.Bold);
        Assert.False(Server.GetEmailStatus(0).Result);
    }

    [Fact]
    public void ComposeAndSend()
    {
        Ui.Select(Tree, "Inbox");
        Click("btnNewEmail");
        // The editor's new draft already exists in Drafts, so the list there shows the seeded
        // draft plus the new one: two rows.
        var editor = Ui.Opened<TEditor>()!;
        Ui.Select(Tree, "Sent/Drafts");
        Assert.Equal(2, List.Items.Count);

        Type(editor, "someone@mail.example", "Hello subject", "Hello body");
        Press(editor, "btnSend");

        // Sending closes the editor and removes the draft, leaving only the seeded draft, both in
        // the list and on the server.
        Assert.True(editor.IsDisposed);
        Assert.Single(List.Items);
        Assert.Equal(["Total incremental benchmark"], ServerSubjects(2));
        // The sent email is the last one in Sent (folder 1).
        var sent = Server.GetFolderEmails(1).Result.Last();
        Assert.Equal("Hello subject", Server.GetEmailSubject(sent).Result);
        Assert.Equal("Hello body", Server.GetEmailContent(sent).Result);
        Assert.Equal("someone@mail.example", Server.GetEmailRecipient(sent).Result);
        Assert.Equal("user@mail.example", Server.GetEmailSender(sent).Result);
        Ui.Select(Tree, "Sent");
        Assert.Equal("someone@mail.example", Ui.Row(List, "Hello subject").SubItems[2].Text);
    }

    [Fact]
    public void ForwardFromTheMainWindowAndFromTheMessageWindow()
    {
        // These two clients start a forward with "Re:" and put no blank line between the header
        // and the quoted body.
        FromMainAndMessageWindow("btnForwardEmail", editor =>
        {
            Assert.Equal("", Text(editor, "tbAddress"));
            Assert.Equal("Re: Diverse directional success", Text(editor, "tbSubject"));
            Assert.Equal($"----{NL}sender0@mail.example at 2021-08-01 15:43 sent:{NL}Duis bibendum. Morbi non quam nec dui luctus rutrum. Nulla tellus.{NL}----{NL}", Text(editor, "tbContent"));
        });
    }

    [Fact]
    public void OpenAMessageReadOnlyOrADraftInTheEditor()
    {
        Ui.Select(Tree, "Inbox");
        Ui.DoubleClick(Ui.Row(List, "Cross-group real-time frame"));
        var view = Ui.Opened<TView>()!;
        Assert.Equal(Correspondent(1), Text(view, "lblAddress"));
        Assert.Equal("Cross-group real-time frame", Text(view, "lblSubject"));
        Assert.Equal("2021-07-23 06:10", Text(view, "lblTimestamp"));
        Assert.StartsWith("Aliquam quis turpis", Text(view, "tbContent"));
        Assert.True(Ui.Find<RichTextBox>(view, "tbContent").ReadOnly);
        Press(view, "btnClose");
        Assert.True(view.IsDisposed);

        // A draft opens in the editor, not in the read-only view.
        Ui.Select(Tree, "Sent/Drafts");
        Ui.DoubleClick(Ui.Row(List, "Total incremental benchmark"));
        Assert.Equal("recipient5@mail.example", Text(Ui.Opened<TEditor>()!, "tbAddress"));
    }

    [Fact]
    public void CloseAnUnsentDraftAsksWhetherToKeepIt()
    {
        Click("btnNewEmail");
        var editor = Ui.Opened<TEditor>()!;
        Type(editor, "kept@mail.example", "Kept subject", "Kept text");
        var cancel = Ui.Find<Button>(editor, "btnCancel");

        // Cancel on the prompt keeps the editor open; Yes keeps the draft on the server and closes
        // the editor.
        Ui.Answer(DialogResult.Cancel, cancel.PerformClick);
        Assert.False(editor.IsDisposed);
        Ui.Answer(DialogResult.Yes, cancel.PerformClick);
        Assert.True(editor.IsDisposed);
        // The kept draft is the newest in Drafts, so it comes last.
        var kept = Server.GetFolderEmails(2).Result.Last();
        Assert.Equal(("kept@mail.example", "Kept subject", "Kept text"),
            (Server.GetEmailRecipient(kept).Result, Server.GetEmailSubject(kept).Result, Server.GetEmailContent(kept).Result));

        Click("btnNewEmail");
        // Answering No when an untouched new editor is closed discards its draft, so Drafts still
        // holds just two emails.
        Ui.Answer(DialogResult.No, Ui.Opened<TEditor>()!.Close);
        Assert.Equal(["Total incremental benchmark", "Kept subject"], ServerSubjects(2));
        Ui.Select(Tree, "Sent/Drafts");
        Assert.Equal(["Total incremental benchmark", "Kept subject"], List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
    }
}
