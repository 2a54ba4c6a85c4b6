/*
 * Pins down the MailServer behaviour that the clients build on. Every read answers a Response
 * carrying a result and a LastSyncTime stamp. Every write answers the stamp it replaced together
 * with the new one. Unknown, negative or deleted ids answer empty values and MinValue instead of
 * throwing. Each write stamps only what it changed: an email write stamps the email, an add or
 * delete stamps the containing folder, a move stamps both ends, and making a folder top level
 * stamps the account.
 */
using EmailClient.Data;
using Xunit;

namespace EmailClient.Tests;

public class MailServerTests
{
    readonly MailServer _server = new("user@mail.example");

    /// <summary>
    /// Flattens a Response into a tuple so that one Assert.Equal compares the result and its stamp
    /// together.
    /// </summary>
    static (T, DateTimeOffset) Pair<T>(Response<T> response) => (response.Result, response.LastSyncTime);

    [Fact]
    public void ReadsOfUnknownNegativeOrDeletedIdsAnswerMinValue()
    {
        // Id -1 stands for the top level in MoveFolder, yet reading its name answers empty and
        // MinValue like any unknown id.
        Assert.Equal((string.Empty, DateTimeOffset.MinValue), Pair(_server.GetFolderName(-1)));
        Assert.Equal(DateTimeOffset.MinValue, _server.GetSubFolders(42).LastSyncTime);
        Assert.Equal(DateTimeOffset.MinValue, _server.LastFolderUpdate(-1));
        // An unknown id reports no change even against MinValue, so polling a missing item answers
        // false rather than throwing.
        Assert.False(_server.HasFolderChanged(42, DateTimeOffset.MinValue));

        // Once deleted, email 0 reads as unknown and is no longer listed in Inbox.
        _server.DeleteEmail(0);
        Assert.Equal((string.Empty, DateTimeOffset.MinValue), Pair(_server.GetEmailSubject(0)));
        Assert.Equal((false, DateTimeOffset.MinValue), Pair(_server.GetEmailStatus(0)));
        Assert.Equal(DateTimeOffset.MinValue, _server.LastEmailUpdate(0));
        Assert.False(_server.HasEmailChanged(0, DateTimeOffset.MinValue));
        Assert.DoesNotContain(0, _server.GetFolderEmails(0).Result);
    }

    [Fact]
    public void TheSeedHasDraftsUnderSent()
    {
        // The seed has top-level folders 0, 1, 3 and 4 (Inbox, Sent, Trash, Spam) and folder 2
        // (Drafts) under Sent; GetSentFolder answers 1.
        Assert.Equal(new[] { 0, 1, 3, 4 }, _server.GetFolders().Result);
        Assert.Equal(new[] { 2 }, _server.GetSubFolders(1).Result);
        Assert.Equal("Drafts", _server.GetFolderName(2).Result);
        Assert.Equal(1, _server.GetSentFolder().Result);
    }

    [Fact]
    public void AnEmailWriteStampsTheEmailAloneAndReadsAnswerWithThatTime()
    {
        var before = _server.LastEmailUpdate(3);
        var folderTime = _server.LastFolderUpdate(1);

        // A write deconstructs into (previous stamp, new stamp).
        var (previous, now) = _server.SetEmailSubject(3, "New subject");

        Assert.Equal(before, previous);
        Assert.Equal(("New subject", now), Pair(_server.GetEmailSubject(3)));
        Assert.Equal(now, _server.GetEmailContent(3).LastSyncTime);
        // The comparison is strict: true against the old stamp and false against the new stamp it
        // equals.
        Assert.True(_server.HasEmailChanged(3, before));
        Assert.False(_server.HasEmailChanged(3, now));
        // The folder stamp is untouched, so an email edit on its own does not make a folder look
        // changed.
        Assert.Equal(folderTime, _server.LastFolderUpdate(1));
        // A write to an unknown id changes nothing and answers MinValue for both stamps.
        Assert.Equal((DateTimeOffset.MinValue, DateTimeOffset.MinValue), Pair(_server.SetEmailStatus(42, false)));
    }

    [Fact]
    public void AddEmailStampsItsFolderAndNeverReusesAnId()
    {
        var draftsTime = _server.LastFolderUpdate(2);

        // AddEmail's Result is (new id, previous folder stamp).
        var ((id, previous), now) = _server.AddEmail(2);

        // The seed uses ids 0 to 9, so the first new id is 10.
        Assert.Equal(10, id);
        Assert.Equal(draftsTime, previous);
        Assert.Equal(now, _server.LastFolderUpdate(2));
        // A new email starts unread, with its timestamp and its update stamp both equal to the new
        // folder stamp, and with empty text fields.
        Assert.Equal((true, now), Pair(_server.GetEmailStatus(id)));
        Assert.Equal((now, now), Pair(_server.GetEmailTimestamp(id)));
        Assert.Equal(string.Empty, _server.GetEmailSender(id).Result);
        Assert.Contains(id, _server.GetFolderEmails(2).Result);

        _server.DeleteEmail(id);
        // Deleting 10 does not make the id available again; the next add gets 11.
        Assert.Equal(11, _server.AddEmail(2).Result.id);
        // A negative or unknown folder refuses the add and answers id -1 with MinValue stamps.
        Assert.Equal(((-1, DateTimeOffset.MinValue), DateTimeOffset.MinValue), Pair(_server.AddEmail(-1)));
        Assert.Equal(((-1, DateTimeOffset.MinValue), DateTimeOffset.MinValue), Pair(_server.AddEmail(42)));
    }

    [Fact]
    public void DeleteEmailStampsTheFolderItLeft()
    {
        var inboxTime = _server.LastFolderUpdate(0);

        var (previous, now) = _server.DeleteEmail(1);

        Assert.Equal(inboxTime, previous);
        Assert.Equal(now, _server.LastFolderUpdate(0));
        // Inbox keeps emails 0 and 2 in their order.
        Assert.Equal(new[] { 0, 2 }, _server.GetFolderEmails(0).Result);
        // Deleting the same id a second time answers a pair of MinValue stamps.
        Assert.Equal((DateTimeOffset.MinValue, DateTimeOffset.MinValue), Pair(_server.DeleteEmail(1)));
    }

    [Fact]
    public void SendEmailFilesAReadEmailInSentFromTheAccount()
    {
        var sentTime = _server.LastFolderUpdate(1);

        // Unlike AddEmail, this fills the sender with the server's own address and files the email
        // read in Sent (id 1).
        var ((id, previous), now) = _server.SendEmail("Subject", "Text", "someone@mail.example");

        Assert.Equal(sentTime, previous);
        Assert.Equal(now, _server.LastFolderUpdate(1));
        Assert.Contains(id, _server.GetFolderEmails(1).Result);
        Assert.Equal(("user@mail.example", now), Pair(_server.GetEmailSender(id)));
        Assert.Equal("someone@mail.example", _server.GetEmailRecipient(id).Result);
        Assert.Equal("Subject", _server.GetEmailSubject(id).Result);
        Assert.Equal("Text", _server.GetEmailContent(id).Result);
        Assert.Equal((now, now), Pair(_server.GetEmailTimestamp(id)));
        Assert.False(_server.GetEmailStatus(id).Result);
    }

    [Fact]
    public void MoveEmailStampsBothFoldersButNotTheEmail()
    {
        var emailTime = _server.LastEmailUpdate(0);
        var inboxTime = _server.LastFolderUpdate(0);
        var trashTime = _server.LastFolderUpdate(3);

        // MoveEmail answers the previous stamps of the source and target folders.
        var ((fromPrevious, toPrevious), now) = _server.MoveEmail(0, 3);

        Assert.Equal((inboxTime, trashTime), (fromPrevious, toPrevious));
        Assert.Equal(now, _server.LastFolderUpdate(0));
        Assert.Equal(now, _server.LastFolderUpdate(3));
        // The email's own stamp is unchanged, so a move can only be detected through folder
        // stamps.
        Assert.Equal(emailTime, _server.LastEmailUpdate(0));
        Assert.Contains(0, _server.GetFolderEmails(3).Result);

        // A move into the folder the email is already in, or into an unknown folder, is refused.
        // The first slot still reports the source folder's current stamp (now), and the rest are
        // MinValue.
        Assert.Equal(((now, DateTimeOffset.MinValue), DateTimeOffset.MinValue), Pair(_server.MoveEmail(0, 3)));
        Assert.Equal(((now, DateTimeOffset.MinValue), DateTimeOffset.MinValue), Pair(_server.MoveEmail(0, 42)));
        // Neither refused move bumped Trash's stamp.
        Assert.Equal(now, _server.LastFolderUpdate(3));
        Assert.Equal(((DateTimeOffset.MinValue, DateTimeOffset.MinValue), DateTimeOffset.MinValue), Pair(_server.MoveEmail(42, 0)));
    }

    [Fact]
    public void MoveFolderStampsBothParentsAndTheRootWhenItBecomesTopLevelAndRefusesACycle()
    {
        var draftsTime = _server.LastFolderUpdate(2);
        var sentTime = _server.LastFolderUpdate(1);
        var accountTime = _server.LastAccountUpdate;

        // Target -1 means top level. Its previous stamp is the account's LastAccountUpdate, which
        // the move raises to now.
        var ((fromPrevious, toPrevious), now) = _server.MoveFolder(2, -1);

        Assert.Equal((sentTime, accountTime), (fromPrevious, toPrevious));
        Assert.Equal(now, _server.LastFolderUpdate(1));
        Assert.Equal(now, _server.LastAccountUpdate);
        Assert.True(_server.HasAccountChanged(accountTime));
        Assert.False(_server.HasAccountChanged(now));
        // Drafts' own stamp is unchanged; only Sent, the folder it left, and the account are
        // stamped.
        Assert.Equal(draftsTime, _server.LastFolderUpdate(2));
        Assert.Contains(2, _server.GetFolders().Result);
        Assert.Empty(_server.GetSubFolders(1).Result);

        // Drafts is already top level, so the move is refused. The first slot reports its current
        // parent's stamp, which is the account's (now).
        Assert.Equal(((now, DateTimeOffset.MinValue), DateTimeOffset.MinValue), Pair(_server.MoveFolder(2, -1)));
        // Folder -1 itself cannot be moved.
        Assert.Equal(((DateTimeOffset.MinValue, DateTimeOffset.MinValue), DateTimeOffset.MinValue), Pair(_server.MoveFolder(-1, 0)));

        // With Trash placed under Inbox, moving Inbox into itself or into its own child Trash is
        // refused with MinValue, so no cycle can form.
        _server.MoveFolder(3, 0);
        Assert.Equal(DateTimeOffset.MinValue, _server.MoveFolder(0, 0).LastSyncTime);
        Assert.Equal(DateTimeOffset.MinValue, _server.MoveFolder(0, 3).LastSyncTime);
        // Trash is gone from the top level, and the refused moves left Inbox there.
        Assert.Equal(new[] { 0, 1, 2, 4 }, _server.GetFolders().Result);
    }

    [Fact]
    public void SetFolderNameStampsTheFolderAlone()
    {
        var accountTime = _server.LastAccountUpdate;
        var spamTime = _server.LastFolderUpdate(4);

        var (previous, now) = _server.SetFolderName(4, "Junk");

        Assert.Equal(spamTime, previous);
        Assert.Equal(("Junk", now), Pair(_server.GetFolderName(4)));
        Assert.True(_server.HasFolderChanged(4, spamTime));
        // Renaming leaves the account stamp alone; in these tests only a move to the top level
        // raised it.
        Assert.Equal(accountTime, _server.LastAccountUpdate);
        // Folder -1 has no name that can be set.
        Assert.Equal((DateTimeOffset.MinValue, DateTimeOffset.MinValue), Pair(_server.SetFolderName(-1, "Root")));
    }
}
