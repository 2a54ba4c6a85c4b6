/*
 * Checks the transactional Account, which keeps no folder tree of its own. The test owns the
 * _folders list, and RefreshAll fills or updates it in place against the server, then answers the
 * server's account stamp. Every add, removal and change raises an event that names the item and
 * its parent id, with -1 for the top level. The constructor records each event as a line in
 * _events, so tests can compare the exact order. Load primes the list and discards its events, so
 * a test then sees only what its own server changes cause.
 */
using EmailClient.Data;
using EmailClient.Transactional.Entity;
using EmailClient.Transactional.Service;
using Xunit;

namespace EmailClient.Tests;

/// <summary>The rules of 004's Account: caller-owned lists mirrored from the server, with events.</summary>
public class TransactionalTests
{
    readonly MailServer _server = new("user@mail.example");
    readonly Account _account;
    readonly List<Folder> _folders = [];
    readonly List<string> _events = [];

    public TransactionalTests()
    {
        _account = new Account(_server);
        // Each handler records kind, parent id and item id, so both order and parentage are
        // checked.
        _account.FolderAdded += (_, e) => _events.Add($"FolderAdded {e.ParentFolderId} {e.Folder.ID}");
        _account.FolderRemoved += (_, e) => _events.Add($"FolderRemoved {e.ParentFolderId} {e.Folder.ID}");
        _account.FolderChanged += (_, e) => _events.Add($"FolderChanged {e.ParentFolderId} {e.Folder.ID}");
        _account.EmailAdded += (_, e) => _events.Add($"EmailAdded {e.ParentFolderId} {e.Email.Id}");
        _account.EmailRemoved += (_, e) => _events.Add($"EmailRemoved {e.ParentFolderId} {e.Email.Id}");
        _account.EmailChanged += (_, e) => _events.Add($"EmailChanged {e.ParentFolderId} {e.Email.Id}");
    }

    DateTimeOffset Refresh()
    {
        _events.Clear();
        // MinValue is passed as the last sync time on every call. A refresh made when the list
        // already matches the server still raises nothing, as the later test shows.
        return _account.RefreshAll(_folders, DateTimeOffset.MinValue);
    }

    void Load()
    {
        Refresh();
        _events.Clear();
    }

    [Fact]
    public void RefreshAllFillsEmptyListsAndAnnouncesEachItemWithItsParent()
    {
        // RefreshAll answers the server's LastAccountUpdate.
        Assert.Equal(_server.LastAccountUpdate, Refresh());

        Assert.Equal([0, 1, 3, 4], _folders.Select(f => f.ID));
        Assert.Equal(["Drafts"], _folders[1].SubFolders.Select(f => f.Name));
        Assert.Equal([0, 1, 2], _folders[0].Emails.Select(e => e.Id));
        // Events come depth first: a folder, then its subfolders each with their emails, then its
        // own emails. Drafts and its email 5 are therefore announced before Sent's emails 3 and 4.
        Assert.Equal(["FolderAdded -1 0", "EmailAdded 0 0", "EmailAdded 0 1", "EmailAdded 0 2",
                      "FolderAdded -1 1", "FolderAdded 1 2", "EmailAdded 2 5", "EmailAdded 1 3", "EmailAdded 1 4"],
            _events.Take(9));
        // Fifteen in all: the nine above plus Trash and Spam, each with its emails (ids 6 to 9).
        Assert.Equal(15, _events.Count);
    }

    [Fact]
    public void ALaterRefreshAnnouncesWhatChangedOnTheServerOnce()
    {
        Load();
        _server.SetEmailSubject(1, "Changed");
        _server.DeleteEmail(2);
        _server.MoveFolder(2, -1);

        Refresh();

        Assert.Equal("Changed", _folders[0].Emails[1].Subject);
        Assert.Empty(_folders[1].SubFolders);
        Assert.Equal(["Inbox", "Sent", "Trash", "Spam", "Drafts"], _folders.Select(f => f.Name));
        // A changed folder is announced as FolderChanged, with removals before changes. When
        // Drafts moves to the top level, its email is removed, the folder is removed from Sent,
        // and then the folder and its email are added again at the top level.
        Assert.Equal(["FolderChanged -1 0", "EmailRemoved 0 2", "EmailChanged 0 1",
                      "FolderChanged -1 1", "EmailRemoved 2 5", "FolderRemoved 1 2",
                      "FolderAdded -1 2", "EmailAdded 2 5"],
            _events);

        // A second refresh with nothing new on the server raises no events.
        Refresh();
        Assert.Empty(_events);
    }

    [Fact]
    public void RefreshFolderTakesInTheFoldersOwnChanges()
    {
        Load();
        var added = _server.AddEmail(0).Result.id;

        // RefreshFolder takes the folder and its parent id and answers the refreshed folder.
        var inbox = _account.RefreshFolder(_folders[0], -1);

        Assert.Equal(added, inbox.Emails.Last().Id);
        Assert.Equal(["FolderChanged -1 0", $"EmailAdded 0 {added}"], _events);
    }

    [Fact]
    public void AFolderGoneFromTheServerDropsItsContentsUnderItsOwnId()
    {
        // RefreshFolder and RefreshFolderR must behave alike. Load refills the list at the start
        // of each round.
        foreach (var refresh in new Func<Folder, int, Folder>[] { _account.RefreshFolder, _account.RefreshFolderR })
        {
            Load();
            var gone = _folders[1];
            // Giving the Sent entry an id the server does not know makes the refresh treat it as
            // gone.
            gone.ID = 42;

            refresh(gone, -1);

            // Contents are dropped depth first, starting inside the subfolder. Drafts is reported
            // removed from 42, and Sent's own emails are announced under 42 rather than 1.
            Assert.Equal(["EmailRemoved 2 5", "FolderRemoved 42 2", "EmailRemoved 42 3", "EmailRemoved 42 4"], _events);
            Assert.Empty(_folders[1].SubFolders);
        }
    }

    [Fact]
    public void AddEmailFillsTheGivenFieldsOrAnswersNull()
    {
        // AddEmail takes a folder id and fields and answers a nullable email, which is unread like
        // any server add.
        var draft = _account.AddEmail(2, "user@mail.example", "someone@mail.example", "Subject", "Text")!.Value;

        Assert.Equal(("user@mail.example", "someone@mail.example", "Subject", "Text", true), (draft.Sender, draft.Recipient, draft.Subject, draft.Content, draft.IsUnread));
        Assert.Contains(draft.Id, _server.GetFolderEmails(2).Result);
        // An unknown folder answers null instead of throwing.
        Assert.Null(_account.AddEmail(42));
    }

    [Fact]
    public void ChangeEmailPushesEveryFieldAndAnswersWhatTheServerKept()
    {
        Load();
        var email = _folders[0].Emails[0];

        // ChangeEmail takes a copy modified with the record's with expression and answers what the
        // server now holds.
        var changed = _account.ChangeEmail(email with { Recipient = "other@mail.example", Subject = "New", Content = "Body", IsUnread = false }, 0);

        Assert.Equal(("other@mail.example", "New", "Body", false), (changed.Recipient, changed.Subject, changed.Content, changed.IsUnread));
        Assert.Equal(("New", false), (_server.GetEmailSubject(0).Result, _server.GetEmailStatus(0).Result));
        Assert.Equal(["EmailChanged 0 0"], _events);

        _server.DeleteEmail(1);
        _events.Clear();
        // Email 1 is already deleted on the server, so changing it raises no event.
        _account.ChangeEmail(_folders[0].Emails[1] with { Subject = "Lost" }, 0);
        Assert.Empty(_events);
    }

    [Fact]
    public void ChangeEmailReadStatusMarksItOnTheServer()
    {
        Load();

        var read = _account.ChangeEmailReadStatus(_folders[0].Emails[2] with { IsUnread = false }, 0);

        Assert.False(read.IsUnread);
        Assert.False(_server.GetEmailStatus(2).Result);
        Assert.Equal(["EmailChanged 0 2"], _events);
    }

    [Fact]
    public void DeleteEmailAnswersWhetherTheServerDeletedIt()
    {
        Load();
        var email = _folders[0].Emails[0];

        // DeleteEmail answers true the first time and false once the email is gone, yet it raises
        // EmailRemoved both times.
        Assert.True(_account.DeleteEmail(email, 0));
        Assert.DoesNotContain(0, _server.GetFolderEmails(0).Result);
        Assert.False(_account.DeleteEmail(email, 0));
        Assert.Equal(["EmailRemoved 0 0", "EmailRemoved 0 0"], _events);
    }

    [Fact]
    public void SendEmailFilesItInSentFromTheAccount()
    {
        // The draft has id -1 and an empty sender. The sent email still gets a new id, and its
        // sender is the account's address.
        var draft = new Email(-1, "", "someone@mail.example", "Subject", "Text", DateTimeOffset.Now, true, DateTimeOffset.Now);

        var sent = _account.SendEmail(draft)!.Value;

        Assert.Contains(sent.Id, _server.GetFolderEmails(1).Result);
        Assert.Equal(("user@mail.example", "someone@mail.example", "Subject", "Text", false), (sent.Sender, sent.Recipient, sent.Subject, sent.Content, sent.IsUnread));
    }
}
