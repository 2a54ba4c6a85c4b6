/*
 * Simulates a mail account held entirely in memory: folders and emails sit in two dictionaries
 * keyed by integer id, and each public read or write returns a Response built from a value and a
 * time, so a client can compare that time against its last sync. Folders form a tree through
 * parent ids, and the hidden key -1 acts as the root whose time serves as the account-level change
 * stamp. Writes go through shared helpers that stamp the touched record with DateTimeOffset.Now
 * and hand back the previous stamp beside the new one. Unknown ids make the helpers return a
 * default value with DateTimeOffset.MinValue instead of throwing, and the Has...Changed checks
 * never report MinValue as newer. Email ids come from one counter shared by AddEmail and
 * SendEmail.
 */
namespace EmailClient.Data;

/// <summary>
/// A mockup of an email service that the client can interact with. The server persists data in memory,
/// as saving and/or loading from file or database on each interaction would be too slow.
/// </summary>
public class MailServer
{
    /// <summary>
    /// Parent -1 marks a top-level folder. Because this is a record struct, the dictionary indexer
    /// yields a copy, so every change is made with a with-expression and written back under the
    /// same key.
    /// </summary>
    private record struct Folder(string Name, int Parent, DateTimeOffset LastModified);
    /// <summary>
    /// Folder is a key into _folders. Timestamp is the message's own time, while LastModified is
    /// the sync stamp that the setters overwrite.
    /// </summary>
    private record struct Email(int Folder, string Sender, string Recipient, string Subject, string Content, DateTimeOffset Timestamp, bool IsUnread, DateTimeOffset LastModified);

    private readonly Dictionary<int, Folder> _folders;
    private readonly Dictionary<int, Email> _emails;
    /// <summary>
    /// Highest email id issued so far; it only grows, so ids freed by DeleteEmail are never handed
    /// out again.
    /// </summary>
    private int _lastId;

    public MailServer(string address)
    {
        Address = address;
        // Key -1 is the root entry and is excluded from every public lookup by the id < 0 checks.
        // Drafts has parent 1, so it sits under Sent rather than at the top level.
        _folders = new()
        {
            { -1, new Folder(string.Empty, -1, DateTimeOffset.Now) },
            { 0, new Folder("Inbox" , -1, DateTimeOffset.Now) },
            { 1, new Folder("Sent"  , -1, DateTimeOffset.Now) },
            { 2, new Folder("Drafts",  1, DateTimeOffset.Now) },
            { 3, new Folder("Trash" , -1, DateTimeOffset.Now) },
            { 4, new Folder("Spam"  , -1, DateTimeOffset.Now) }
        };
        _emails = new()
        {
            { 0, new Email(0, "sender0@mail.example", Address, "Diverse directional success", "Duis bibendum. Morbi non quam nec dui luctus rutrum. Nulla tellus.", DateTimeOffset.Parse("2021-08-01T15:43:29Z"), true, DateTimeOffset.Now) },
            { 1, new Email(0, "sender1@mail.example", Address, "Cross-group real-time frame", "Aliquam quis turpis eget elit sodales scelerisque. Mauris sit amet eros. Suspendisse accumsan tortor quis turpis.\n\nSed ante. Vivamus tortor. Duis mattis egestas metus.".ReplaceLineEndings(), DateTimeOffset.Parse("2021-07-23T06:10:34Z"), false, DateTimeOffset.Now) },
            { 2, new Email(0, "sender2@mail.example", Address, "Configurable actuating extranet", "Curabitur gravida nisi at nibh. In hac habitasse platea dictumst. Aliquam augue quam, sollicitudin vitae, consectetuer eget, rutrum at, lorem.\n\nInteger tincidunt ante vel ipsum. Praesent blandit lacinia erat. Vestibulum sed magna at nunc commodo placerat.".ReplaceLineEndings(), DateTimeOffset.Parse("2021-07-26T06:15:06Z"), true, DateTimeOffset.Now) },
            { 3, new Email(1, Address, "recipient3@mail.example", "Reactive global software", "Curabitur at ipsum ac tellus semper interdum. Mauris ullamcorper purus sit amet nulla. Quisque arcu libero, rutrum ac, lobortis vel, dapibus at, diam.".ReplaceLineEndings(), DateTimeOffset.Parse("2021-08-30T20:04:52Z"), true, DateTimeOffset.Now) },
            { 4, new Email(1, Address, "recipient4@mail.example", "Exclusive 4th generation throughput", "In hac habitasse platea dictumst. Etiam faucibus cursus urna. Ut tellus.".ReplaceLineEndings(), DateTimeOffset.Parse("2021-07-30T22:14:54Z"), false, DateTimeOffset.Now) },
            { 5, new Email(2, Address, "recipient5@mail.example", "Total incremental benchmark", "Morbi non lectus. Aliquam sit amet diam in magna bibendum imperdiet. Nullam orci pede, venenatis non, sodales sed, tincidunt eu, felis.\n\nFusce posuere felis sed lacus. Morbi sem mauris, laoreet ut, rhoncus aliquet, pulvinar sed, nisl. Nunc rhoncus dui vel sem.\n\nSed sagittis. Nam congue, risus semper porta volutpat, quam pede lobortis ligula, sit amet eleifend pede libero quis orci. Nullam molestie nibh in lectus.".ReplaceLineEndings(), DateTimeOffset.Parse("2021-07-02T21:07:15Z"), false, DateTimeOffset.Now) },
            { 6, new Email(3, "sender6@mail.example", Address, "Function-based client-driven core", "Fusce posuere felis sed lacus. Morbi sem mauris, laoreet ut, rhoncus aliquet, pulvinar sed, nisl. Nunc rhoncus dui vel sem.\n\nSed sagittis. Nam congue, risus semper porta volutpat, quam pede lobortis ligula, sit amet eleifend pede libero quis orci. Nullam molestie nibh in lectus.\n\nPellentesque at nulla. Suspendisse potenti. Cras in purus eu magna vulputate luctus.".ReplaceLineEndings(), DateTimeOffset.Parse("2022-01-21T03:59:08Z"), false, DateTimeOffset.Now) },
            { 7, new Email(3, "sender7@mail.example", Address, "Enterprise-wide tertiary middleware", "Integer ac leo. Pellentesque ultrices mattis odio. Donec vitae nisi.\n\nNam ultrices, libero non mattis pulvinar, nulla pede ullamcorper augue, a suscipit nulla elit ac nulla. Sed vel enim sit amet nunc viverra dapibus. Nulla suscipit ligula in lacus.".ReplaceLineEndings(), DateTimeOffset.Parse("2021-10-24T03:38:19Z"), false, DateTimeOffset.Now) },
            { 8, new Email(3, "sender8@mail.example", Address, "Centralized cohesive success", "Cras mi pede, malesuada in, imperdiet et, commodo vulputate, justo. In blandit ultrices enim. Lorem ipsum dolor sit amet, consectetuer adipiscing elit.\n\nProin interdum mauris non ligula pellentesque ultrices. Phasellus id sapien in sapien iaculis congue. Vivamus metus arcu, adipiscing molestie, hendrerit at, vulputate vitae, nisl.\n\nAenean lectus. Pellentesque eget nunc. Donec quis orci eget orci vehicula condimentum.".ReplaceLineEndings(), DateTimeOffset.Parse("2021-06-16T03:33:59Z"), false, DateTimeOffset.Now) },
            { 9, new Email(4, "sender9@mail.example", Address, "Secured static knowledge user", "Phasellus sit amet erat. Nulla tempus. Vivamus in felis eu sapien cursus vestibulum.\n\nProin eu mi. Nulla ac enim. In tempor, turpis nec euismod scelerisque, quam turpis adipiscing lorem, vitae mattis nibh ligula nec sem.".ReplaceLineEndings(), DateTimeOffset.Parse("2021-07-25T14:42:31Z"), false, DateTimeOffset.Now) }
        };
        // Matches the highest seeded email key, so the first AddEmail or SendEmail gets id 10.
        _lastId = 9;
        _sentFolderId = 1;
    }

    /// <summary>
    /// Only MoveFolder ever updates the root entry's time, when a folder leaves or joins the top
    /// level (parent -1), so plain email or folder edits do not make this true.
    /// </summary>
    public bool HasAccountChanged(DateTimeOffset lastSync) => LastAccountUpdate > lastSync;

    public string Address { get; }

    public DateTimeOffset LastAccountUpdate
    {
        get => _folders[-1].LastModified;
    }

    /// <summary>
    /// Returns only top-level folders (Inbox, Sent, Trash and Spam with the seed data). The query
    /// is deferred, so it reads _folders when enumerated, not when called.
    /// </summary>
    public Response<IEnumerable<int>> GetFolders() => new(_folders.Where(f => f.Key != -1 && f.Value.Parent == -1)
                                                                  .Select(f => f.Key), _folders[-1].LastModified);

    /// <summary>
    /// Paired with the root entry's time, so a client can invalidate it through the same
    /// account-level stamp.
    /// </summary>
    public Response<int> GetSentFolder() => new(_sentFolderId, _folders[-1].LastModified);

    /// <summary>
    /// Rejects negative ids so the root entry cannot be read; a miss yields def together with
    /// DateTimeOffset.MinValue.
    /// </summary>
    private Response<T> GetFolderResponse<T>(int id, Func<Folder, T> f, T def = default!)
    {
        if (id < 0 || !_folders.ContainsKey(id)) return new(def, DateTimeOffset.MinValue);
        return new(f(_folders[id]), _folders[id].LastModified);
    }

    public Response<string> GetFolderName(int id) => GetFolderResponse(id, f => f.Name, string.Empty);

    /// <summary>
    /// Returns (previous LastModified, new time), or MinValue twice on a miss. LastModified is
    /// applied after f, so f cannot choose its own stamp.
    /// </summary>
    private Response<DateTimeOffset> SetFolderResponse(int id, Func<Folder, Folder> f)
    {
        if (id < 0 || !_folders.TryGetValue(id, out var folder)) return new(DateTimeOffset.MinValue, DateTimeOffset.MinValue);

        var now = DateTimeOffset.Now;
        var lm = folder.LastModified;
        _folders[id] = f(folder) with { LastModified = now };
        return new(lm, now);
    }

    public Response<DateTimeOffset> SetFolderName(int id, string name) => SetFolderResponse(id, f => f with { Name = name });

    /// <summary>
    /// The projection ignores the folder value and runs a deferred query over all folders whose
    /// Parent equals id, paired with the parent folder's own time.
    /// </summary>
    public Response<IEnumerable<int>> GetSubFolders(int id) => GetFolderResponse(id, _ => _folders.Where(kv => kv.Value.Parent == id).Select(kv => kv.Key));

    public Response<(DateTimeOffset, DateTimeOffset)> MoveFolder(int id, int parentId)
    {
        // On a missing or negative id, both times in the pair and the outer time are MinValue,
        // which a client can tell apart from a refused move.
        if (id < 0 || !_folders.TryGetValue(id, out var folder)) return new((DateTimeOffset.MinValue, DateTimeOffset.MinValue), DateTimeOffset.MinValue);

        // A top-level folder has Parent -1, so this reads, and a later step may restamp, the root
        // entry.
        var lmParent = _folders[folder.Parent].LastModified;
        // A target inside the folder's own subtree, the folder itself included, would make a
        // parent cycle, so it is refused as an unknown target is.
        for (var p = parentId; p >= 0 && _folders.ContainsKey(p); p = _folders[p].Parent)
            if (p == id) return new((lmParent, DateTimeOffset.MinValue), DateTimeOffset.MinValue);
        // Refuses an unknown target or a move to the current parent, reporting only the old
        // parent's time. A target of -1 passes, because the loop above stops at once and -1
        // exists, so a folder can be moved to the top level.
        if (!_folders.TryGetValue(parentId, out var parentFolder) || folder.Parent == parentId) return new((lmParent, DateTimeOffset.MinValue), DateTimeOffset.MinValue);

        var lmNewParent = parentFolder.LastModified;
        var now = DateTimeOffset.Now;
        // Example: moving Drafts (2, parent 1) into Inbox (0). The loop checks 0, then stops at -1
        // without meeting 2, so folders 1 and 0 are stamped with now and the result is ((old time
        // of 1, old time of 0), now).
        _folders[folder.Parent] = _folders[folder.Parent] with { LastModified = now };
        _folders[parentId] = parentFolder with { LastModified = now };
        // The moved folder keeps its own LastModified; only the two parents record the change.
        _folders[id] = folder with { Parent = parentId };

        return new((lmParent, lmNewParent), now);
    }

    public bool HasFolderChanged(int id, DateTimeOffset lastSync) => LastFolderUpdate(id) > lastSync;

    public DateTimeOffset LastFolderUpdate(int id) => id >= 0 && _folders.ContainsKey(id) ? _folders[id].LastModified : DateTimeOffset.MinValue;

    /// <summary>
    /// Deferred query over all emails whose Folder equals id; the folder's time is returned, not
    /// the emails' times.
    /// </summary>
    public Response<IEnumerable<int>> GetFolderEmails(int id) => GetFolderResponse(id, _ => _emails.Where(f => f.Value.Folder == id).Select(f => f.Key));

    /// <summary>
    /// No negative check is needed here because the root entry lives only in _folders.
    /// </summary>
    private Response<T> GetEmailResponse<T>(int id, Func<Email, T> f, T def = default!)
    {
        if (!_emails.TryGetValue(id, out var email)) return new(def, DateTimeOffset.MinValue);
        return new(f(email), email.LastModified);
    }

    /// <summary>
    /// Same contract as SetFolderResponse: the old and new stamps on success, MinValue twice for an
    /// unknown id.
    /// </summary>
    private Response<DateTimeOffset> SetEmailResponse(int id, Func<Email, Email> f)
    {
        if (!_emails.TryGetValue(id, out var email)) return new(DateTimeOffset.MinValue, DateTimeOffset.MinValue);

        var now = DateTimeOffset.Now;
        var lm = email.LastModified;
        _emails[id] = f(email) with { LastModified = now };
        return new(lm, now);
    }

    public Response<string> GetEmailSubject(int id) => GetEmailResponse(id, e => e.Subject, string.Empty);

    public Response<DateTimeOffset> SetEmailSubject(int id, string subject) => SetEmailResponse(id, e => e with { Subject = subject });

    public Response<string> GetEmailContent(int id) => GetEmailResponse(id, e => e.Content, string.Empty);

    public Response<DateTimeOffset> SetEmailContent(int id, string content) => SetEmailResponse(id, e => e with { Content = content });

    public Response<string> GetEmailRecipient(int id) => GetEmailResponse(id, e => e.Recipient, string.Empty);
    
    public Response<DateTimeOffset> SetEmailRecipient(int id, string address) => SetEmailResponse(id, e => e with { Recipient = address });

    public Response<string> GetEmailSender(int id) => GetEmailResponse(id, e => e.Sender, string.Empty);

    public Response<DateTimeOffset> SetEmailSender(int id, string sender) => SetEmailResponse(id, e => e with { Sender = sender });

    public Response<DateTimeOffset> GetEmailTimestamp(int id) => GetEmailResponse(id, e => e.Timestamp, DateTimeOffset.MinValue);

    public Response<DateTimeOffset> SetEmailTimestamp(int id, DateTimeOffset timestamp) => SetEmailResponse(id, e => e with { Timestamp = timestamp });

    /// <summary>
    /// The value is IsUnread, so true means unread; a missing email reads as false.
    /// </summary>
    public Response<bool> GetEmailStatus(int id) => GetEmailResponse(id, e => e.IsUnread, false);

    public Response<DateTimeOffset> SetEmailStatus(int id, bool isUnread) => SetEmailResponse(id, e => e with { IsUnread = isUnread });

    public Response<(DateTimeOffset, DateTimeOffset)> MoveEmail(int emailId, int folderId)
    {
        if (!_emails.TryGetValue(emailId, out var email)) return new((DateTimeOffset.MinValue, DateTimeOffset.MinValue), DateTimeOffset.MinValue);

        var oldFolderId = email.Folder;
        // Uses the indexer, so a Folder key absent from _folders would throw KeyNotFoundException.
        var oldFolder = _folders[email.Folder];
        var lmOld = oldFolder.LastModified;
        // Moving to the current folder, to the root entry or to an unknown folder is a no-op. It
        // returns the source folder's time plus MinValue, matching MoveFolder.
        if (folderId < 0 || !_folders.TryGetValue(folderId, out var newFolder) || oldFolderId == folderId) return new((lmOld, DateTimeOffset.MinValue), DateTimeOffset.MinValue);

        var lmNew = newFolder.LastModified;
        var now = DateTimeOffset.Now;
        // The email's own LastModified is left unchanged; only the source and target folders are
        // restamped.
        _emails[emailId] = email with { Folder = folderId };
        _folders[oldFolderId] = oldFolder with { LastModified = now };
        _folders[folderId] = newFolder with { LastModified = now };

        return new((lmOld, lmNew), now);
    }

    /// <summary>
    /// Creates an empty, unread email whose Timestamp and LastModified are both now. It returns
    /// (new id, folder's previous time) and now, or (-1, MinValue) and MinValue for a negative or
    /// unknown folder.
    /// </summary>
    public Response<(int id, DateTimeOffset)> AddEmail(int folderId)
    {
        if (folderId < 0 || !_folders.TryGetValue(folderId, out var folder)) return new((-1, DateTimeOffset.MinValue), DateTimeOffset.MinValue);

        // Pre-increment, so the first new id after the seed data is 10 and _lastId always equals
        // the newest id.
        int emailId = ++_lastId;
        var lmFolder = folder.LastModified;
        var now = DateTimeOffset.Now;
        _emails.Add(emailId, new(folderId, string.Empty, string.Empty, string.Empty, string.Empty, now, true, now));
        _folders[folderId] = folder with { LastModified = now };

        return new((emailId, lmFolder), now);
    }

    /// <summary>
    /// Restamps the containing folder before removing the email, so clients watching that folder
    /// see the deletion.
    /// </summary>
    public Response<DateTimeOffset> DeleteEmail(int id)
    {
        if (!_emails.TryGetValue(id, out var email)) return new(DateTimeOffset.MinValue, DateTimeOffset.MinValue);

        var folder = _folders[email.Folder];
        var last = folder.LastModified;
        var now = DateTimeOffset.Now;
        _folders[email.Folder] = folder with { LastModified = now };
        _emails.Remove(id);
        return new(last, now);
    }

    /// <summary>
    /// Skips the folder checks that AddEmail makes and files the message directly in _sentFolderId
    /// with this account as sender. It marks the message read and uses one time value for
    /// Timestamp, LastModified and the Sent folder's new stamp.
    /// </summary>
    public Response<(int, DateTimeOffset)> SendEmail(string subject, string content, string recipient)
    {
        int emailId = ++_lastId;
        var sentFolder = _folders[_sentFolderId];
        var lmFolder = sentFolder.LastModified;
        var timestamp = DateTimeOffset.Now;

        _emails.Add(emailId, new(_sentFolderId, Address, recipient, subject, content, timestamp, false, timestamp));
        _folders[_sentFolderId] = sentFolder with { LastModified = timestamp };

        return new((emailId, lmFolder), timestamp);
    }

    public bool HasEmailChanged(int id, DateTimeOffset lastSync) => LastEmailUpdate(id) > lastSync;

    /// <summary>
    /// A deleted or unknown id yields MinValue, so HasEmailChanged returns false for it whatever
    /// lastSync is.
    /// </summary>
    public DateTimeOffset LastEmailUpdate(int id) => _emails.ContainsKey(id) ? _emails[id].LastModified : DateTimeOffset.MinValue;

    /// <summary>
    /// Set once in the constructor to the Sent folder's key; SendEmail and GetSentFolder both
    /// depend on it.
    /// </summary>
    private readonly int _sentFolderId;
}
