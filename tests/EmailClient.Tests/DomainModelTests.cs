using EmailClient.Data;
using EmailClient.DomainModel;
using Xunit;

namespace EmailClient.Tests;

/// <summary>The rules of 005's Account: the observable tree kept in step with the server.</summary>
public class DomainModelTests
{
    readonly MailServer _server = new("user@mail.example");
    readonly Account _account;

    public DomainModelTests() => _account = new Account(_server);

    /// <summary>
    /// Searches only the top-level folders and their direct subfolders. Single throws when a name
    /// is missing or appears twice, so a folder nested two levels deep cannot be found this way.
    /// </summary>
    Folder FindFolder(string name) => _account.Folders.Concat(_account.Folders.SelectMany(f => f.SubFolders)).Single(f => f.Name == name);
    Email FindEmail(string folder, string subject) => FindFolder(folder).Emails.Single(e => e.Subject == subject);

    [Fact]
    public void BuildsTheTreeFromTheServer()
    {
        Assert.Equal(["Inbox", "Sent", "Trash", "Spam"], _account.Folders.Select(f => f.Name));
        // DraftFolder is the very Drafts instance that sits under Sent, as the two Assert.Same
        // calls require.
        Assert.Same(FindFolder("Drafts"), _account.DraftFolder);
        Assert.Same(_account.DraftFolder, FindFolder("Sent").SubFolders.Single());
        var email = FindEmail("Inbox", "Diverse directional success");
        Assert.Equal(("sender0@mail.example", "user@mail.example", true), (email.Sender, email.Recipient, email.IsUnread));
        Assert.Equal(3, FindFolder("Inbox").Emails.Count);
    }

    [Fact]
    public void RefreshFolderTakesInChangesAdditionsAndRemovalsWithoutPushingBack()
    {
        var inbox = FindFolder("Inbox");
        // AddEmail answers a Response whose Result is a tuple, and .id takes the new email's id.
        // The subject is written afterwards, so the refresh must pick up both the addition and a
        // later write to it.
        var added = _server.AddEmail(0).Result.id;
        _server.SetEmailSubject(added, "Added");
        _server.SetEmailSubject(1, "Changed");
        _server.DeleteEmail(2);
        var changedAt = _server.LastEmailUpdate(1);

        _account.RefreshFolder(inbox);

        // After the refresh the surviving seeded emails keep their order, email 2 is gone and the
        // added email is appended last.
        Assert.Equal(["Diverse directional success", "Changed", "Added"], inbox.Emails.Select(e => e.Subject));
        // The email's server stamp is the same as before the refresh, which shows RefreshFolder
        // reads without writing anything back.
        Assert.Equal(changedAt, _server.LastEmailUpdate(1));
    }

    [Fact]
    public void RefreshAllTakesInEmailChangesAndMovedFolders()
    {
        _server.SetEmailStatus(1, true);
        // Moving folder 2 (Drafts) to parent -1 makes it top level. RefreshAll must therefore
        // detach it from Sent and append it after the seeded top-level folders.
        _server.MoveFolder(2, -1);

        _account.RefreshAll();

        Assert.True(FindEmail("Inbox", "Cross-group real-time frame").IsUnread);
        Assert.Empty(FindFolder("Sent").SubFolders);
        Assert.Equal(["Inbox", "Sent", "Trash", "Spam", "Drafts"], _account.Folders.Select(f => f.Name));
    }

    [Fact]
    public void PropertyChangesArePushedToTheServer()
    {
        // Each setter writes straight through to the server; no refresh or save call comes before
        // the reads below.
        FindEmail("Inbox", "Diverse directional success").IsUnread = false;
        FindEmail("Inbox", "Cross-group real-time frame").Subject = "Renamed";
        FindFolder("Spam").Name = "Junk";

        Assert.False(_server.GetEmailStatus(0).Result);
        Assert.Equal("Renamed", _server.GetEmailSubject(1).Result);
        // Id 4 is Spam in the seed.
        Assert.Equal("Junk", _server.GetFolderName(4).Result);
    }

    [Fact]
    public void OnlyTheServerAddsEmailsAndFoldersButRemovingOrClearingEmailsDeletesThem()
    {
        var inbox = FindFolder("Inbox");
        var email = new Email(42, "a", "b", "c", "d", DateTimeOffset.Now, true, DateTimeOffset.Now);

        // Adding to an email list or the folder list throws ArgumentException, and so does
        // removing a folder.
        Assert.Throws<ArgumentException>(() => inbox.Emails.Add(email));
        Assert.Throws<ArgumentException>(() => _account.Folders.Add(inbox));
        Assert.Throws<ArgumentException>(() => _account.Folders.Remove(inbox));

        inbox.Emails.RemoveAt(0);
        // Removing the row deletes email 0 on the server, so its stamp reads MinValue, as for any
        // unknown id.
        Assert.Equal(DateTimeOffset.MinValue, _server.LastEmailUpdate(0));
        FindFolder("Trash").Emails.Clear();
        // Id 3 is Trash, so Clear deleted all of its emails on the server.
        Assert.Empty(_server.GetFolderEmails(3).Result);
    }

    [Fact]
    public void CreateSendAndDeleteDrafts()
    {
        var draft = _account.CreateDraft("Subject", "Text", "someone@mail.example");
        Assert.Contains(draft, _account.DraftFolder.Emails);
        Assert.Equal(("user@mail.example", "someone@mail.example", "Subject", "Text"), (draft.Sender, draft.Recipient, draft.Subject, draft.Content));

        // Without the second argument SendEmail files a new email in Sent and leaves the draft in
        // Drafts.
        var kept = _account.SendEmail(draft);
        Assert.Contains(kept, FindFolder("Sent").Emails);
        Assert.Contains(draft, _account.DraftFolder.Emails);

        // With true the draft leaves Drafts, and the sent copy arrives read (IsUnread false).
        var sent = _account.SendEmail(draft, true);
        Assert.Equal(("user@mail.example", "someone@mail.example", "Subject", "Text", false), (sent.Sender, sent.Recipient, sent.Subject, sent.Content, sent.IsUnread));
        Assert.DoesNotContain(draft, _account.DraftFolder.Emails);
        // Only the seeded draft's subject remains in folder 2 on the server, so the sent draft was
        // deleted there as well.
        Assert.Equal(["Total incremental benchmark"], _server.GetFolderEmails(2).Result.Select(id => _server.GetEmailSubject(id).Result));

        // With no arguments CreateDraft sets the sender to the account address and leaves the
        // subject empty. DeleteDraft then removes the draft from both the tree and the server,
        // leaving the seeded draft as the only one.
        var blank = _account.CreateDraft();
        Assert.Equal(("user@mail.example", ""), (blank.Sender, blank.Subject));
        _account.DeleteDraft(blank);
        Assert.DoesNotContain(blank, _account.DraftFolder.Emails);
        Assert.Single(_server.GetFolderEmails(2).Result);
    }
}
