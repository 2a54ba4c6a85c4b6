/*
 * Job tests for the monolithic client, which is created as a bare MainWindow with no server passed
 * in, so every check goes through its windows. The same seed shows through: Inbox with three
 * emails and Drafts under Sent. Here the list does not update by itself. Drafts that are created,
 * kept or sent appear or disappear only after btnRefreshFolder is clicked, which the tests do
 * before counting rows.
 */
using EmailClient.Monolith;
using Xunit;

namespace EmailClient.Tests;

/// <summary>The eight jobs of 001, through MainWindow as Program starts it.</summary>
public class MonolithTests : MainWindowTests<EditEmailWindow, ViewEmailForm>
{
    /// <summary>
    /// The window is shown when the test object is built, so each test starts with it open; the
    /// base class's Dispose closes it afterwards.
    /// </summary>
    readonly MainWindow _main = Ui.Show(new MainWindow());

    protected override Form Main => _main;

    [Fact]
    public void ListAFolderAndRefreshIt()
    {
        Ui.Select(Tree, "Inbox");

        // Columns are star, subject, sender and timestamp; this client shows the real sender.
        Assert.Equal(
            ["*|Diverse directional success|sender0@mail.example|2021-08-01 15:43",
             "|Cross-group real-time frame|sender1@mail.example|2021-07-23 06:10",
             "*|Configurable actuating extranet|sender2@mail.example|2021-07-26 06:15"],
            List.Items.Cast<ListViewItem>().Select(Columns));
        Assert.True(List.Items[0].Font.Bold);
        Assert.False(List.Items[1].Font.Bold);

        // A new draft is not listed until the folder is refreshed: one row before and two after.
        Ui.Select(Tree, "Sent/Drafts");
        Click("btnNewEmail");
        Assert.Single(List.Items);
        Click("btnRefreshFolder");
        Assert.Equal(2, List.Items.Count);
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
        // After a refresh the row is still marked read, so selecting it stored the read state, not
        // just the row's look.
        Click("btnRefreshFolder");
        Assert.Equal("", Ui.Row(List, "Diverse directional success").Text);
    }

    [Fact]
    public void ComposeAndSend()
    {
        Ui.Select(Tree, "Sent/Drafts");
        Click("btnNewEmail");
        var editor = Ui.Opened<EditEmailWindow>()!;
        // Refreshing while the editor is still open already lists the new draft.
        Click("btnRefreshFolder");
        Assert.Equal(2, List.Items.Count);

        Type(editor, "someone@mail.example", "Hello subject", "Hello body");
        Press(editor, "btnSend");

        Assert.True(editor.IsDisposed);
        // After sending, a refresh shows only the seeded draft, so sending removed the new draft.
        Click("btnRefreshFolder");
        Assert.Single(List.Items);
        Ui.Select(Tree, "Sent");
        var sent = Ui.Row(List, "Hello subject");
        Assert.Equal("someone@mail.example", sent.SubItems[2].Text);
        // The sent email opens read-only and shows its recipient as the address.
        Ui.DoubleClick(sent);
        var view = Ui.Opened<ViewEmailForm>()!;
        Assert.Equal("someone@mail.example", Text(view, "lblAddress"));
        Assert.Equal("Hello body", Text(view, "tbContent"));
    }

    [Fact]
    public void ForwardFromTheMainWindowAndFromTheMessageWindow()
    {
        FromMainAndMessageWindow("btnForwardEmail", editor =>
        {
            Assert.Equal("", Text(editor, "tbAddress"));
            Assert.Equal("Fwd: Diverse directional success", Text(editor, "tbSubject"));
            // This client starts a forward with "Fwd:" and leaves a blank line between the header
            // and the body.
            Assert.Equal($"----{NL}sender0@mail.example at 2021-08-01 15:43 sent:{NL}{NL}Duis bibendum. Morbi non quam nec dui luctus rutrum. Nulla tellus.{NL}----{NL}", Text(editor, "tbContent"));
        });
    }

    [Fact]
    public void OpenAMessageReadOnlyOrADraftInTheEditor()
    {
        Ui.Select(Tree, "Inbox");
        Ui.DoubleClick(Ui.Row(List, "Cross-group real-time frame"));
        var view = Ui.Opened<ViewEmailForm>()!;
        Assert.Equal("sender1@mail.example", Text(view, "lblAddress"));
        Assert.Equal("Cross-group real-time frame", Text(view, "lblSubject"));
        Assert.Equal("2021-07-23 06:10", Text(view, "lblTimestamp"));
        Assert.StartsWith("Aliquam quis turpis", Text(view, "tbContent"));
        // Here the content box is a TextBox, whereas the model-layer clients use a RichTextBox.
        Assert.True(Ui.Find<TextBox>(view, "tbContent").ReadOnly);
        Press(view, "btnClose");
        Assert.True(view.IsDisposed);

        Ui.Select(Tree, "Sent/Drafts");
        Ui.DoubleClick(Ui.Row(List, "Total incremental benchmark"));
        var editor = Ui.Opened<EditEmailWindow>()!;
        Assert.Equal("recipient5@mail.example", Text(editor, "tbAddress"));
    }

    [Fact]
    public void CloseAnUnsentDraftAsksWhetherToKeepIt()
    {
        Ui.Select(Tree, "Sent/Drafts");
        Click("btnNewEmail");
        var editor = Ui.Opened<EditEmailWindow>()!;
        Type(editor, "kept@mail.example", "Kept subject", "Kept text");
        var cancel = Ui.Find<Button>(editor, "btnCancel");

        Ui.Answer(DialogResult.Cancel, cancel.PerformClick);
        Assert.False(editor.IsDisposed);
        Ui.Answer(DialogResult.Yes, cancel.PerformClick);
        Assert.True(editor.IsDisposed);
        // A kept draft shows up in Drafts after a refresh, with its recipient in the address
        // column.
        Click("btnRefreshFolder");
        Assert.Equal("kept@mail.example", Ui.Row(List, "Kept subject").SubItems[2].Text);

        Click("btnNewEmail");
        // Answering No discards the untouched draft, so the refresh still shows two rows.
        Ui.Answer(DialogResult.No, Ui.Opened<EditEmailWindow>()!.Close);
        Click("btnRefreshFolder");
        Assert.Equal(2, List.Items.Count);
    }
}
