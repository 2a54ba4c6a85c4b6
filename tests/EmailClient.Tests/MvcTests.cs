using EmailClient.Data;
using EmailClient.MVC.Controller;
using EmailClient.MVC.View;
using Xunit;

namespace EmailClient.Tests;

/// <summary>The eight jobs of 002, through AccountView over AccountController as Program joins them.</summary>
public class MvcTests : MainWindowTests
{
    readonly MailServer _server = new("user@mail.example");
    readonly AccountView _main;

    public MvcTests() => _main = Ui.Show(new AccountView(new AccountController(_server)));

    protected override Form Main => _main;

    string[] ServerSubjects(int folderId) => _server.GetFolderEmails(folderId).Result.Select(id => _server.GetEmailSubject(id).Result).ToArray();

    [Fact]
    public void OpenTheAccountShowsTheFolderTree()
    {
        Assert.Equal(["Inbox", "Sent", "Trash", "Spam"], Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal("Drafts", Tree.Nodes[1].Nodes.Cast<TreeNode>().Single().Text);
    }

    [Fact]
    public void ListAFolderAndRefreshIt()
    {
        Ui.Select(Tree, "Inbox");

        Assert.Equal(
            ["*|Diverse directional success|user@mail.example|2021-08-01 15:43",
             "|Cross-group real-time frame|user@mail.example|2021-07-23 06:10",
             "*|Configurable actuating extranet|user@mail.example|2021-07-26 06:15"],
            List.Items.Cast<ListViewItem>().Select(Columns));
        Assert.True(List.Items[0].Font.Bold);

        var added = _server.AddEmail(0).Result.id;
        _server.SetEmailSubject(added, "New on the server");
        _server.SetEmailSubject(1, "Changed on the server");
        _server.DeleteEmail(2);
        Click("btnRefreshFolder");

        Assert.Equal(["Diverse directional success", "Changed on the server", "New on the server"],
            List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
    }

    [Fact]
    public void ReadAMessageMarksItRead()
    {
        Ui.Select(Tree, "Inbox");
        var row = Ui.Row(List, "Diverse directional success");

        Ui.Select(row);

        Assert.Equal("Duis bibendum. Morbi non quam nec dui luctus rutrum. Nulla tellus.", Text(_main, "tbEmailContent"));
        Assert.Equal("", row.Text);
        Assert.False(row.Font.Bold);
        Assert.False(_server.GetEmailStatus(0).Result);
    }

    [Fact]
    public void ComposeAndSend()
    {
        Ui.Select(Tree, "Inbox");
        Click("btnNewEmail");
        var editor = Ui.Opened<EmailEditView>()!;
        Ui.Select(Tree, "Sent/Drafts");
        Assert.Equal(2, List.Items.Count);

        Type(editor, "someone@mail.example", "Hello subject", "Hello body");
        Press(editor, "btnSend");

        Assert.True(editor.IsDisposed);
        Assert.Single(List.Items);
        Assert.Equal(["Total incremental benchmark"], ServerSubjects(2));
        var sent = _server.GetFolderEmails(1).Result.Last();
        Assert.Equal("Hello subject", _server.GetEmailSubject(sent).Result);
        Assert.Equal("Hello body", _server.GetEmailContent(sent).Result);
        Assert.Equal("someone@mail.example", _server.GetEmailRecipient(sent).Result);
        Assert.Equal("user@mail.example", _server.GetEmailSender(sent).Result);
        Ui.Select(Tree, "Sent");
        Assert.Equal("someone@mail.example", Ui.Row(List, "Hello subject").SubItems[2].Text);
    }

    [Fact]
    public void ReplyFromTheMainWindowAndFromTheMessageWindow()
    {
        Ui.Select(Tree, "Inbox");
        var row = Ui.Row(List, "Diverse directional success");
        Ui.Select(row);
        Click("btnReplyTo");
        AssertReply(Ui.Opened<EmailEditView>()!);

        Ui.DoubleClick(row);
        Press(Ui.Opened<EmailView>()!, "btnReplyTo");
        AssertReply(Ui.Opened<EmailEditView>()!);

        static void AssertReply(EmailEditView editor)
        {
            Assert.Equal("sender0@mail.example", Text(editor, "tbAddress"));
            Assert.Equal("Re: Diverse directional success", Text(editor, "tbSubject"));
            Assert.Equal($"user@mail.example at 2021-08-01 15:43 sent:{NL}> Duis bibendum. Morbi non quam nec dui luctus rutrum. Nulla tellus.{NL}", Text(editor, "tbContent"));
        }
    }

    [Fact]
    public void ForwardFromTheMainWindowAndFromTheMessageWindow()
    {
        Ui.Select(Tree, "Inbox");
        var row = Ui.Row(List, "Diverse directional success");
        Ui.Select(row);
        Click("btnForwardEmail");
        AssertForward(Ui.Opened<EmailEditView>()!);

        Ui.DoubleClick(row);
        Press(Ui.Opened<EmailView>()!, "btnForwardEmail");
        AssertForward(Ui.Opened<EmailEditView>()!);

        static void AssertForward(EmailEditView editor)
        {
            Assert.Equal("", Text(editor, "tbAddress"));
            Assert.Equal("Re: Diverse directional success", Text(editor, "tbSubject"));
            Assert.Equal($"----{NL}user@mail.example at 2021-08-01 15:43 sent:{NL}Duis bibendum. Morbi non quam nec dui luctus rutrum. Nulla tellus.{NL}----{NL}", Text(editor, "tbContent"));
        }
    }

    [Fact]
    public void OpenAMessageReadOnlyOrADraftInTheEditor()
    {
        Ui.Select(Tree, "Inbox");
        Ui.DoubleClick(Ui.Row(List, "Cross-group real-time frame"));
        var view = Ui.Opened<EmailView>()!;
        Assert.Equal("user@mail.example", Text(view, "lblAddress"));
        Assert.Equal("Cross-group real-time frame", Text(view, "lblSubject"));
        Assert.Equal("2021-07-23 06:10", Text(view, "lblTimestamp"));
        Assert.StartsWith("Aliquam quis turpis", Text(view, "tbContent"));
        Assert.True(Ui.Find<RichTextBox>(view, "tbContent").ReadOnly);
        Press(view, "btnClose");
        Assert.True(view.IsDisposed);

        Ui.Select(Tree, "Sent/Drafts");
        Ui.DoubleClick(Ui.Row(List, "Total incremental benchmark"));
        Assert.Equal("recipient5@mail.example", Text(Ui.Opened<EmailEditView>()!, "tbAddress"));
    }

    [Fact]
    public void CloseAnUnsentDraftAsksWhetherToKeepIt()
    {
        Click("btnNewEmail");
        var editor = Ui.Opened<EmailEditView>()!;
        Type(editor, "kept@mail.example", "Kept subject", "Kept text");
        var cancel = Ui.Find<Button>(editor, "btnCancel");

        Ui.Answer(DialogResult.Cancel, cancel.PerformClick);
        Assert.False(editor.IsDisposed);
        Ui.Answer(DialogResult.Yes, cancel.PerformClick);
        Assert.True(editor.IsDisposed);
        var kept = _server.GetFolderEmails(2).Result.Last();
        Assert.Equal(("kept@mail.example", "Kept subject", "Kept text"),
            (_server.GetEmailRecipient(kept).Result, _server.GetEmailSubject(kept).Result, _server.GetEmailContent(kept).Result));

        Click("btnNewEmail");
        Ui.Answer(DialogResult.No, Ui.Opened<EmailEditView>()!.Close);
        Assert.Equal(["Total incremental benchmark", "Kept subject"], ServerSubjects(2));
        Ui.Select(Tree, "Sent/Drafts");
        Assert.Equal(["Total incremental benchmark", "Kept subject"], List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
    }
}
