/*
 * Keeps an in-memory tree of folders and emails for one mail account in step with a MailServer,
 * and pushes the user's edits back to it. Every server read returns a value with a timestamp.
 * Builders and updaters read several fields and start over whenever those timestamps disagree, so
 * each object is copied from a single server state; a MinValue timestamp is taken to mean the item
 * is gone. Refresh and edit methods set _updateLock while they change the tree, so the collection
 * and property handlers skip changes made by the sync and act only on outside edits.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using EmailClient.Data;
using EmailClient.DomainModel.Component;

namespace EmailClient.DomainModel
{

    public class Account : ObservableObject, IAccountModel
    {
        private readonly MailServer _server;
        /// <summary>
        /// While true, the change handlers return at once. Every method saves the old value and
        /// restores it in finally, so nested locked calls (SendEmail reaching RefreshAll) do not
        /// release the lock early.
        /// </summary>
        private bool _updateLock = false;
        /// <summary>
        /// Account-wide sync timestamp, compared with the server to decide whether the root folder
        /// list must be re-read.
        /// </summary>
        private DateTimeOffset _lastSync;
        private readonly string _draftsFolderName = "Drafts";
        private readonly string _sentFolderName = "Sent";
        /// <summary>
        /// -1 until CreateFolderInstance meets a folder named "Drafts"; until then FindFolder finds
        /// no match and draft operations return early.
        /// </summary>
        private int _draftsFolderId = -1;
        private int _sentFolderId = -1;

        public Account(MailServer server)
        {
            _server = server;
            Folders = new ObservableCollection<Folder>();
            // The folder tree is built with the lock off, but no handler is on Folders yet, so
            // these Adds raise nothing that would reach SubFoldersChanged.
            var (ids, timestamp) = _server.GetFolders();
            _lastSync = timestamp;
            foreach (var id in ids)
            {
                var folder = CreateFolderInstance(id);
                if (folder != null) Folders.Add(folder);
            }

            // Subscribed only after the initial fill. From here on, any add or remove made outside
            // the lock throws.
            Folders.CollectionChanged += SubFoldersChanged;
        }

        public string Address => _server.Address;

        public ObservableCollection<Folder> Folders { get; }

        public Folder DraftFolder => FindFolder(_draftsFolderId);

        /// <summary>
        /// Refreshes one folder: it re-reads the folder only when the server reports a change,
        /// drops it from the tree if the re-read finds it gone, and otherwise refreshes its emails.
        /// </summary>
        public void RefreshFolder(Folder f)
        {
            var prevState = _updateLock;
            _updateLock = true;
            try
            {
                if (_server.HasFolderChanged(f.Id, f.LastSync))
                {
                    if (!UpdateFolderInstance(f))
                    {
                        RemoveFolder(f);
                        return;
                    }
                }

                RefreshFolderEmails(f.Emails);
            }
            finally
            {
                _updateLock = prevState;
            }
        }

        /// <summary>
        /// Removes emails the server no longer has, stepping j back so the next item, which shifts
        /// into slot j, is not skipped. Changed emails that still exist are updated in place.
        /// </summary>
        private void RefreshFolderEmails(ObservableCollection<Email> emails)
        {
            for (int j = 0; j < emails.Count; j++)
            {
                var email = emails[j];
                if (_server.HasEmailChanged(email.Id, email.LastSync))
                {
                    if (!UpdateEmailInstance(email))
                    {
                        emails.RemoveAt(j);
                        j--;
                        email.PropertyChanged -= EmailChanged;
                    }
                }
            }
        }

        public void RefreshAll()
        {
            var prevState = _updateLock;
            _updateLock = true;
            try
            {
                // Folders is the root list, whose changes the account-wide timestamp tells
                if (_server.HasAccountChanged(_lastSync))
                {
                    var (ids, timestamp) = _server.GetFolders();
                    // A MinValue timestamp on the root folder list means the account itself is
                    // gone.
                    if (timestamp == DateTimeOffset.MinValue) throw new Exception("Account deleted!");
                    UpdateSubFolders(Folders, ids.ToList());
                    _lastSync = timestamp;
                }

                // With no folders left there is nothing to walk.
                if (Folders.Count == 0) return;

                // Iterative post-order walk. Each entry holds a collection and the index being
                // visited in it. Example, Folders=[A[B,C],D]: push A's subfolders, process B, then
                // C; pop and process A; then process D. So a parent is processed after its
                // children.
                var stack = new List<(ObservableCollection<Folder>, int)>
                {
                    (Folders, 0)
                };
                while (stack.Count > 0)
                {
                    var (curFolders, i) = stack.Last();
                    var folder = curFolders[i];
                    if (folder.SubFolders.Count > 0)
                        stack.Add((folder.SubFolders, 0));
                    else
                        while (true)
                        {
                            // innermost; as in RefreshFolder, the emails of a folder that is kept
                            // are refreshed whether or not the folder itself changed.
                            if (_server.HasFolderChanged(folder.Id, folder.LastSync) && !UpdateFolderInstance(folder))
                            {
                                // Removing at i and then stepping i back makes the i += 1 below
                                // land on the folder that moved into slot i. If the list empties,
                                // i becomes 0 and the level is popped.
                                curFolders.RemoveAt(i);
                                i--;
                                ClearFolder(folder);
                            }
                            else
                            {
                                RefreshFolderEmails(folder.Emails);
                            }

                            i += 1;
                            if (i < curFolders.Count)
                            {
                                // More siblings remain, so the next index is saved and the outer
                                // loop descends into the next sibling.
                                stack[^1] = (stack[^1].Item1, i);
                                break;
                            }

                            stack.RemoveAt(stack.Count - 1);
                            if (stack.Count == 0)
                            {
                                break;
                            }

                            (curFolders, i) = stack.Last();
                            // Back at the parent level, the folder at the saved index is the
                            // parent whose children are now done. The loop processes it next, and
                            // its own subfolders are not pushed again.
                            folder = curFolders[i];
                        }
                }
            }
            finally
            {
                _updateLock = prevState;
            }
        }

        /// <summary>
        /// Creates a draft on the server in the Drafts folder and returns its local copy. It
        /// returns null when the Drafts folder is unknown, or when the folder turns out to be gone
        /// after the add. Only non-empty optional fields are sent.
        /// </summary>
        public Email CreateDraft(string? subject = null,
            string? content = null,
            string? recipient = null)
        {
            var draftF = FindFolder(_draftsFolderId);
            if (draftF == null) return null;
            var prevState = _updateLock;
            _updateLock = true;
            try
            {
                // The inner pair is the new email id and the folder's sync timestamp from before
                // the add. The outer value is the folder's timestamp after it.
                var ((newEmailId, lastSyncBeforeNew), lastSync) = _server.AddEmail(_draftsFolderId);
                _server.SetEmailSender(newEmailId, _server.Address);
                if (!string.IsNullOrEmpty(recipient))
                    _server.SetEmailRecipient(newEmailId, recipient);
                if (!string.IsNullOrEmpty(subject))
                    _server.SetEmailSubject(newEmailId, subject);
                if (!string.IsNullOrEmpty(content))
                    _server.SetEmailContent(newEmailId, content);
                // The email is read back only after all fields are set, so the local copy holds
                // the final server state. Adding it under the lock keeps EmailsChanged from
                // rejecting the add.
                var draft = CreateEmailInstance(newEmailId);
                if (draft != null) draftF.Emails.Add(draft);
                if (!CheckFolderSync(draftF, lastSyncBeforeNew, lastSync))
                {
                    return null;
                }
                

                return draft;
            }
            finally
            {
                _updateLock = prevState;
            }
        }
        
        /// <summary>
        /// Sends the draft's contents as a new email. The draft is deleted only when deleteDraft is
        /// set and the send returned a result.
        /// </summary>
        public Email SendEmail(Email draft, bool deleteDraft = false)
        {
            var prevState = _updateLock;
            _updateLock = true;
            
            try
            {
                var result = SendEmailImpl(draft);
                if (result == null) return null;
                if (deleteDraft)
                    DeleteDraft(draft);
                return result;
            }
            finally
            {
                _updateLock = prevState;
            }
        }

        public void DeleteDraft(Email draft)
        {
            var prevState = _updateLock;
            _updateLock = true;
            try
            {
                var draftF = FindFolder(_draftsFolderId);
                // The server delete runs even when no local Drafts folder is found. Only the local
                // removal is skipped.
                var (lastSyncBeforeDelete, lastSync) = _server.DeleteEmail(draft.Id);
                if (draftF == null) return;
                draftF.Emails.Remove(draft);
                draft.PropertyChanged -= EmailChanged;
                CheckFolderSync(draftF, lastSyncBeforeDelete, lastSync);
            }
            finally
            {
                _updateLock = prevState;
            }

        }

        /// <summary>
        /// If the Sent folder is not yet known, a full refresh is tried once, since building
        /// folders is what records _sentFolderId. It returns null if that refresh still finds no
        /// Sent folder.
        /// </summary>
        private Email SendEmailImpl(Email draft)
        {
            var sentF = FindFolder(_sentFolderId);
            if (sentF == null)
            {
                RefreshAll();
                if ((sentF = FindFolder(_sentFolderId)) == null)
                    return null;
            }

            var ((newEmailId, lastSyncBeforeNew), lastSync) = _server.SendEmail(draft.Subject, draft.Content, draft.Recipient);
            var sentEmail = CreateEmailInstance(newEmailId);
            if (sentEmail != null) sentF.Emails.Add(sentEmail);
            // The sent email has already been added locally. A null result here means the Sent
            // folder was found gone and was removed with it.
            if (!CheckFolderSync(sentF, lastSyncBeforeNew, lastSync))
                return null;
            return sentEmail;
        }

        /// <summary>
        /// Return null if folder no longer exists
        /// </summary>
        /// <param name="folderId"></param>
        /// <returns></returns>
        private Folder CreateFolderInstance(int folderId)
        {
            // Reads name, subfolder ids and email ids, and starts over if either later timestamp
            // differs from the name's, so all three match one folder state. Subfolders are built
            // by recursing through this method. A folder, email or subfolder that reads as gone is
            // dropped.
            while(true)
            {
                var (name, nameTs) = _server.GetFolderName(folderId);
                if (nameTs == DateTimeOffset.MinValue) return null;
                // Recording the ids here means the special folders are found wherever they sit in
                // the tree.
                if (name == _draftsFolderName) _draftsFolderId = folderId;
                else if (name == _sentFolderName) _sentFolderId = folderId;
        
                var (sfIds, sfIdsTs) = _server.GetSubFolders(folderId);
                if (sfIdsTs == DateTimeOffset.MinValue) return null;
                if (nameTs != sfIdsTs) continue;
        
                var (eIds, eIdsTs) = _server.GetFolderEmails(folderId);
                if (eIdsTs == DateTimeOffset.MinValue) return null;
                if (nameTs != eIdsTs) continue;
        
                var folder = new Folder(
                    folderId,
                    name,
                    nameTs,
                    eIds.Select(CreateEmailInstance).Where(e => e != null),
                    sfIds.Select(CreateFolderInstance).Where(sf => sf != null));
                // Handlers are attached only after the folder exists with its contents, so filling
                // it raises no edit events.
                AddFolderChangeHandlers(folder);
                return folder;
            }
        }
        
        private void AddFolderChangeHandlers(Folder f)
        {
            f.PropertyChanged += FolderChanged;
            f.SubFolders.CollectionChanged += SubFoldersChanged;
            f.Emails.CollectionChanged += EmailsChanged;
        }
        
        private void RemoveFolderChangeHandlers(Folder f)
        {
            f.PropertyChanged -= FolderChanged;
            f.SubFolders.CollectionChanged -= SubFoldersChanged;
            f.Emails.CollectionChanged -= EmailsChanged;
        }
        
        /// <summary>
        /// Re-reads a folder in place and returns false when the server no longer has it. Callers
        /// hold the update lock, so the property and collection writes here are not pushed back to
        /// the server. Emails are merged before subfolders, and the name's timestamp is the
        /// reference for both checks.
        /// </summary>
        private bool UpdateFolderInstance(Folder f)
        {
            while (true)
            {
                var (name, nameTs) = _server.GetFolderName(f.Id);
                f.LastSync = nameTs;
                if (f.LastSync == DateTimeOffset.MinValue) return false;
                f.Name = name;
                var (eIds, eIdsTs) = _server.GetFolderEmails(f.Id);
                if (eIdsTs == DateTimeOffset.MinValue) return false;
                if (f.LastSync != eIdsTs) continue;
                UpdateFolderEmails(f.Emails, eIds.ToList());
                var (sfIds, sfIdsTs) = _server.GetSubFolders(f.Id);
                if (sfIdsTs == DateTimeOffset.MinValue) return false;
                if (f.LastSync != sfIdsTs) continue;
                UpdateSubFolders(f.SubFolders, sfIds.ToList());
                return true;
            }
        }
        
        /// <summary>
        /// Merges local subfolders with the server id list. Example: local [1,2,3], server [2,4]: 1
        /// and 3 are removed with their whole subtrees unhooked, and 4 is built and appended. Kept
        /// folders stay in their order.
        /// </summary>
        private void UpdateSubFolders(ObservableCollection<Folder> subFolders, IList<int> sfIds)
        {
            for (var j = 0; j < subFolders.Count; j++)
            {
                if (!sfIds.Contains(subFolders[j].Id))
                {
                    var removed = subFolders[j];
                    subFolders.RemoveAt(j);
                    ClearFolder(removed);
                    j--;
                }
            }
        
            foreach (var fid in sfIds.Where(fid => subFolders.All(f => f.Id != fid)))
            {
                var folder = CreateFolderInstance(fid);
                if (folder != null) subFolders.Add(folder);
            }
        }
        
        /// <summary>
        /// Unhooks and empties a folder subtree without recursion. Handlers are removed before each
        /// Clear, so the Reset events those clears raise reach no handler and cause no server
        /// deletes.
        /// </summary>
        private void ClearFolder(Folder f)
        {
            var stack = new List<Folder>() { f };
            while (stack.Count > 0)
            {
                var folder = stack[^1];
                stack.RemoveAt(stack.Count - 1);
                // Unsubscribe both email and folder delete if has to call from other location
                RemoveFolderChangeHandlers(folder);
                foreach (var email in folder.Emails) email.PropertyChanged -= EmailChanged;
                folder.Emails.Clear();
                // clear this folder and push its subfolders
                stack.AddRange(folder.SubFolders.Reverse());
                folder.SubFolders.Clear();
            }
        }
        
        /// <summary>
        /// The folder is unhooked even when no parent collection holds it.
        /// </summary>
        private void RemoveFolder(Folder folder)
        {
            var parent = FindFolderCollection(folder);
            parent?.Remove(folder);
            ClearFolder(folder);
        }
        /// <summary>
        /// Depth-first search for the collection that directly holds the folder, starting at the
        /// root list. It returns null when none does.
        /// </summary>
        private ObservableCollection<Folder> FindFolderCollection(Folder folder)
        {
            var stack = new Stack<ObservableCollection<Folder>>();
            stack.Push(Folders);
            while (stack.Count > 0)
            {
                var curFolders = stack.Pop();
                if (curFolders.Contains(folder))
                    return curFolders;
                foreach (var subFolderParent in curFolders.Where(fo => fo.SubFolders.Count > 0))
                    stack.Push(subFolderParent.SubFolders);
            }

            return null;
        }

        /// <summary>
        /// Same two-pass merge as UpdateSubFolders, applied to emails: stale emails are unhooked
        /// and removed, and new server ids are built and appended.
        /// </summary>
        private void UpdateFolderEmails(ObservableCollection<Email> emails, IList<int> eIds)
        {
            for (var j = 0; j < emails.Count; j++)
            {
                if (!eIds.Contains(emails[j].Id))
                {
                    emails[j].PropertyChanged -= EmailChanged;
                    emails.RemoveAt(j);
                    j--;
                }
            }

            foreach (var eid in eIds.Where(eid => emails.All(e => e.Id != eid)))
            {
                var email = CreateEmailInstance(eid);
                if (email != null) emails.Add(email);
            }
        }

        /// <summary>
        /// Returns null if email has been deleted
        /// </summary>
        /// <param name="emailId"></param>
        /// <returns></returns>
        private Email CreateEmailInstance(int emailId)
        {
            // Reads six fields and compares each timestamp to the sender's. Any mismatch restarts
            // the whole read, and any MinValue returns null. The email's LastSync is the sender's
            // timestamp from the read that matched.
            while (true)
            {
                var (sender, senderTs) = _server.GetEmailSender(emailId);
                if (senderTs == DateTimeOffset.MinValue) return null;
                var (recipient, recipientTs) = _server.GetEmailRecipient(emailId);
                if (recipientTs == DateTimeOffset.MinValue) return null;
                if (senderTs != recipientTs) continue;
                var (subject, subjectTs) = _server.GetEmailSubject(emailId);
                if (subjectTs == DateTimeOffset.MinValue) return null;
                if (senderTs != subjectTs) continue;
                var (content, contentTs) = _server.GetEmailContent(emailId);
                if (contentTs == DateTimeOffset.MinValue) return null;
                if (senderTs != contentTs) continue;
                var (timestamp, timestampTs) = _server.GetEmailTimestamp(emailId);
                if (timestampTs == DateTimeOffset.MinValue) return null;
                if (senderTs != timestampTs) continue;
                var (isUnread, isUnreadTs) = _server.GetEmailStatus(emailId);
                if (isUnreadTs == DateTimeOffset.MinValue) return null;
                if (senderTs != isUnreadTs) continue;
                var email = new Email(emailId, sender, recipient, subject, content, timestamp, isUnread, senderTs);
                email.PropertyChanged += EmailChanged;
                return email;
            }
        }
        
        /// <summary>
        /// Writes each field into the email as soon as it is read, so after a retry the earlier
        /// writes are simply overwritten. It returns false when the email is gone. Callers hold the
        /// update lock, so these setters do not trigger EmailChanged pushes.
        /// </summary>
        private bool UpdateEmailInstance(Email e)
        {
            while (true)
            {
                var (sender, senderTs) = _server.GetEmailSender(e.Id);
                e.LastSync = senderTs;
                if (e.LastSync == DateTimeOffset.MinValue) return false;
                e.Sender = sender;
                var (recipient, recipientTs) = _server.GetEmailRecipient(e.Id);
                if (recipientTs == DateTimeOffset.MinValue) return false;
                if (e.LastSync != recipientTs) continue;
                e.Recipient = recipient;
                var (subject, subjectTs) = _server.GetEmailSubject(e.Id);
                if (subjectTs == DateTimeOffset.MinValue) return false;
                if (e.LastSync != subjectTs) continue;
                e.Subject = subject;
                var (content, contentTs) = _server.GetEmailContent(e.Id);
                if (contentTs == DateTimeOffset.MinValue) return false;
                if (e.LastSync != contentTs) continue;
                e.Content = content;
                var (timestamp, timestampTs) = _server.GetEmailTimestamp(e.Id);
                if (timestampTs == DateTimeOffset.MinValue) return false;
                if (e.LastSync != timestampTs) continue;
                e.Timestamp = timestamp;
                var (status, statusTs) = _server.GetEmailStatus(e.Id);
                if (statusTs == DateTimeOffset.MinValue) return false;
                if (e.LastSync != statusTs) continue;
                e.IsUnread = status;
                return true;
            }
        }

        private void RemoveEmail(Email em)
        {
            var parent = FindEmailCollection(em);
            parent?.Remove(em);
            em.PropertyChanged -= EmailChanged;
        }

        /// <summary>
        /// Pre-order search over the whole tree for the folder whose email list holds the email. It
        /// returns null if none does.
        /// </summary>
        private ObservableCollection<Email> FindEmailCollection(Email email)
        {
            var stack = Folders.Reverse().ToList();
            while (stack.Count > 0)
            {
                var f = stack.Last();
                stack.RemoveAt(stack.Count - 1);
                if (f.Emails.Contains(email))
                    return f.Emails;
                stack.AddRange(f.SubFolders.Reverse());
            }

            return null;
        }

        /// <summary>
        /// Lazily yields every folder in pre-order. Example: [A[B,C],D] yields A, B, C, D. Children
        /// are pushed in reverse so the first child comes out next.
        /// </summary>
        private IEnumerable<Folder> AllSubFolders
        {
            get
            {
                var stack = new List<Folder>(Folders.Reverse());
                while (stack.Count > 0)
                {
                    var last = stack.Count - 1;
                    var curFolder = stack[last];
                    yield return curFolder;
                    stack.RemoveAt(last);
                    stack.AddRange(curFolder.SubFolders.Reverse());
                }
            }
        }

        /// <summary>
        /// Returns null when no folder has the id, which is the case for the -1 special-folder ids
        /// before their folders are found.
        /// </summary>
        private Folder FindFolder(int id)
        {
            return AllSubFolders.FirstOrDefault(f => f.Id == id);
        }

        /// <summary>
        /// The user may only reorder or delete emails. A deletion is sent to the server as a
        /// delete; a reset (Clear) deletes every email the folder has on the server. Any addition
        /// from outside the update lock is rejected, because emails enter only through server data.
        /// </summary>
        private void EmailsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (_updateLock) return;
            if (sender is not ObservableCollection<Email> emails) return;
            var prevState = _updateLock;
            _updateLock = true;
            try
            {
                // A Move only reorders, so the server needs no change.
                if (e.Action == NotifyCollectionChangedAction.Move) return;
                if (e.NewItems != null && e.NewItems.Count > 0)
                    throw new ArgumentException("Emails can only be added by the server!", nameof(e.NewItems));
                // Each removed email is deleted on the server and unhooked.
                if (e.OldItems != null)
                    foreach (Email removedEmail in e.OldItems)
                    {
                        _server.DeleteEmail(removedEmail.Id);
                        removedEmail.PropertyChanged -= EmailChanged;
                    }
                // A Reset carries no OldItems, so the server's current email list for the owning
                // folder is fetched and each of its emails deleted.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                    foreach (var id in _server.GetFolderEmails(AllSubFolders.First(f => f.Emails == emails).Id).Result.ToList())
                        _server.DeleteEmail(id);
            }
            finally
            {
                _updateLock = prevState;
            }
        }

        /// <summary>
        /// Accepts only reorders from outside the sync. Any event carrying new or old items throws.
        /// A Reset with neither passes without a check.
        /// </summary>
        private void SubFoldersChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (_updateLock) return;
            if (sender is not ObservableCollection<Folder> folders) return;
            var prevState = _updateLock;
            _updateLock = true;
            try
            {
                if (e.Action == NotifyCollectionChangedAction.Move) return;
                if ((e.NewItems != null && e.NewItems.Count > 0) || (e.OldItems != null && e.OldItems.Count > 0))
                    throw new ArgumentException("Folders can only be added or removed by the server!",
                        nameof(e.NewItems));
            }
            finally
            {
                _updateLock = prevState;
            }
        }

        /// <summary>
        /// Runs after a local change to a folder on the server, given the folder's server
        /// timestamps from before and after it. If the before-timestamp equals f.LastSync, the
        /// local copy was current, so it adopts currentSync without re-reading. Example:
        /// LastSync=T1, (T1,T2) gives LastSync=T2. A different before-timestamp forces a re-read
        /// first, and MinValue or a failed re-read removes the folder and returns false.
        /// </summary>
        private bool CheckFolderSync(Folder f, DateTimeOffset prevSync, DateTimeOffset currentSync)
        {
            if (prevSync == DateTimeOffset.MinValue || (prevSync != f.LastSync && !UpdateFolderInstance(f))) 
            {
                RemoveFolder(f);
                return false;
            }

            f.LastSync = currentSync;
            return true;
        }

        /// <summary>
        /// Only a rename is pushed to the server. Other folder property changes are ignored.
        /// </summary>
        private void FolderChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_updateLock) return;
            if (sender is not Folder f) return;
            var prevState = _updateLock;
            _updateLock = true;
            try
            {
                switch (e.PropertyName)
                {
                    case nameof(Folder.Name):
                        var (prevSync, currentSync) = _server.SetFolderName(f.Id, f.Name);
                        CheckFolderSync(f, prevSync, currentSync);
                        break;
                }
            }
            finally
            {
                _updateLock = prevState;
            }
        }

        /// <summary>
        /// Maps each editable property to its server setter. Timestamp edits throw, and unknown
        /// properties are ignored.
        /// </summary>
        private void EmailChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_updateLock) return;
            if (sender is not Email email) return;
            var prevState = _updateLock;
            _updateLock = true;
            try
            {
                switch (e.PropertyName)
                {
                    case nameof(Email.Recipient):
                        PushEmailChange(email, em => _server.SetEmailRecipient(em.Id, em.Recipient));
                        break;
                    case nameof(Email.Sender):
                        PushEmailChange(email, em => _server.SetEmailSender(em.Id, em.Sender));
                        break;
                    case nameof(Email.Subject):
                        PushEmailChange(email, em => _server.SetEmailSubject(em.Id, em.Subject));
                        break;
                    case nameof(Email.Content):
                        PushEmailChange(email, em => _server.SetEmailContent(em.Id, em.Content));
                        break;
                    case nameof(Email.Timestamp):
                        throw new ArgumentException("Timestamp can only be changed by server!", nameof(e.PropertyName));
                    case nameof(Email.IsUnread):
                        PushEmailChange(email, em => _server.SetEmailStatus(em.Id, em.IsUnread));
                        break;
                    default:
                        return;
                }
            }
            finally
            {
                _updateLock = prevState;
            }
        }

        /// <summary>
        /// Applies one edit on the server. The condition groups as currentSync==MinValue OR (stale
        /// before-timestamp AND failed re-read), and in either case the email is removed from the
        /// tree. A stale but present email is re-read before LastSync takes the post-edit
        /// timestamp.
        /// </summary>
        private void PushEmailChange(Email em, Func<Email, Response<DateTimeOffset>> pushF)
        {
            var (lastSyncBeforeUpdate, currentSync) = pushF.Invoke(em);
            if (currentSync == DateTimeOffset.MinValue || lastSyncBeforeUpdate != em.LastSync && !UpdateEmailInstance(em))
                RemoveEmail(em);
            em.LastSync = currentSync;
        }
    }
}
