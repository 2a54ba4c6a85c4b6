/*
 * Keeps a local tree of Folder values and their Email lists in step with a MailServer, and reports
 * each difference through six events. The refresh methods fetch id lists from the server and drop
 * local entries whose ids have gone. In the recursive paths they also refresh the entries that
 * remain, and then they build entries for new ids, raising Removed, Changed and Added events as
 * they go. Server calls return a DateTimeOffset with their data, and DateTimeOffset.MinValue there
 * marks a failed or missing result. Folder and Email are structs, so callers must keep the values
 * these methods return, while the shared lists change in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EmailClient.Transactional.Entity;
using EmailClient.Data;

namespace EmailClient.Transactional.Service
{
    public class Account : IAccountService
    {
        private readonly MailServer _server;
        public Account(MailServer server)
        {
            _server = server;
        }

        public event FolderEventHandler? FolderAdded;
        public event FolderEventHandler? FolderRemoved;
        public event FolderEventHandler? FolderChanged;
        public event EmailEventHandler? EmailAdded;
        public event EmailEventHandler? EmailRemoved;
        public event EmailEventHandler? EmailChanged;

        // Folder
        public string GetAccountAddress() => _server.Address;

        /// <summary>
        /// Non-recursive: this reloads the folder's name and emails and adds or removes direct
        /// subfolders, but existing subfolders keep their old contents. If the name read fails, all
        /// descendants and emails are announced as removed, yet the folder itself is returned
        /// rather than removed.
        /// </summary>
        public Folder RefreshFolder(Folder folder, int parentId)
        {
            (string fname, var fTime) = _server.GetFolderName(folder.ID);
            if (fTime == DateTimeOffset.MinValue)
            {
                FoldersCleared(folder.SubFolders, folder.ID);
                EmailsCleared(folder.Emails, folder.ID);
                folder.SubFolders.Clear();
                folder.Emails.Clear();
                return folder;
            }

            // Example: a server time of T2 against a stored T1 sets LastSync to T2 and raises
            // FolderChanged once; a later call that also sees T2 raises nothing. Both changes land
            // only on this struct copy, which is returned.
            if (fTime != folder.LastSync)
            {
                folder.LastSync = fTime;
                if (fTime != DateTimeOffset.MinValue) folder.Name = fname;
                OnFolderChanged(new(parentId, folder));
            }

            (var ids, _) = _server.GetSubFolders(folder.ID);
            var folderIds = ids.ToList();
            RemoveSubfolders(folder.SubFolders, folderIds, folder.ID);
            AddSubfolders(folder.SubFolders, folderIds, folder.ID);
            RefreshEmails(folder.Emails, folder.ID);

            return folder;
        }

        /// <summary>
        /// Recursive: the subfolder listing's time is this folder's change marker, and the name is
        /// re-read only when that time moves. Surviving subfolders are refreshed the same way, so
        /// one call walks the whole subtree.
        /// </summary>
        public Folder RefreshFolderR(Folder folder, int parentId)
        {
            (var ids, var fTime) = _server.GetSubFolders(folder.ID);
            if (fTime == DateTimeOffset.MinValue)
            {
                FoldersCleared(folder.SubFolders, folder.ID);
                EmailsCleared(folder.Emails, folder.ID);
                folder.SubFolders.Clear();
                folder.Emails.Clear();
                return folder;
            }

            if (fTime != folder.LastSync)
            {
                folder.LastSync = fTime;
                (var fname, fTime) = _server.GetFolderName(folder.ID);
                if (fTime != DateTimeOffset.MinValue) folder.Name = fname;

                OnFolderChanged(new(parentId, folder));
            }
            RefreshSubfolders(folder.SubFolders, [.. ids], folder.ID);
            RefreshEmails(folder.Emails, folder.ID);

            return folder;
        }

        /// <summary>
        /// Removal runs first so that vanished folders are not refreshed. Additions run last
        /// because AddNewFolder already builds new folders in full. Results are written back by
        /// index because each Folder is a struct copy.
        /// </summary>
        private void RefreshSubfolders(List<Folder> folders, List<int> folderIds, int parentId)
        {
            RemoveSubfolders(folders, folderIds, parentId);

            for (int i = 0; i < folders.Count; i++)
                folders[i] = RefreshFolderR(folders[i], parentId);

            AddSubfolders(folders, folderIds, parentId);
        }
        /// <summary>
        /// The query is lazy, so each id is tested against folders as they stand at that moment.
        /// With ids [5, 5], the second 5 is skipped because the first has already been added,
        /// provided its name read succeeded.
        /// </summary>
        private void AddSubfolders(List<Folder> folders, List<int> folderIds, int parentId)
        {
            var newIds = from fid in folderIds
                         where folders.All(sf => sf.ID != fid)
                         select fid;

            foreach (var fid in newIds)
                AddNewFolder(folders, parentId, fid);
        }

        private void RemoveSubfolders(List<Folder> folders, List<int> folderIds, int parentId)
        {
            // Decrementing i after a removal revisits the slot the next folder shifted into. For
            // [A, B] with A gone, i goes 0, -1, 0, so B is still checked.
            for (int i = 0; i < folders.Count; i++)
                if (!folderIds.Contains(folders[i].ID))
                    RemoveFolderAt(folders, i--, parentId);
        }

        /// <summary>
        /// Builds a new folder's whole subtree by recursing through AddNewFolder. A failed listing
        /// leaves the list empty and raises no event.
        /// </summary>
        private void CreateSubFolders(List<Folder> folders, int parentId)
        {
            (var ids, var fTime) = _server.GetSubFolders(parentId);
            if (fTime == DateTimeOffset.MinValue) return;
            foreach (var id in ids)
                AddNewFolder(folders, parentId, id);
        }

        /// <summary>
        /// A folder whose name cannot be read is skipped silently and tried again on the next
        /// refresh. FolderAdded fires before its children are built, so handlers see a parent
        /// before its subfolders and emails.
        /// </summary>
        private void AddNewFolder(List<Folder> folders, int parentId, int folderId)
        {
            (var fname, var fTime) = _server.GetFolderName(folderId);
            if (fTime == DateTimeOffset.MinValue) return;

            var folder = new Folder(folderId, fname, fTime);
            folders.Add(folder);
            OnFolderAdded(new(parentId, folder));

            CreateSubFolders(folder.SubFolders, folderId);
            CreateEmails(folder.Emails, folderId);
        }

        private void RemoveFolderAt(List<Folder> folders, int i, int parentId)
        {
            var f = folders[i];
            FoldersCleared(f.SubFolders, f.ID);
            EmailsCleared(f.Emails, f.ID);
            folders.RemoveAt(i);
            OnFolderRemoved(new(parentId, f));
        }

        /// <summary>
        /// Works depth-first: each folder's subfolders and emails are announced and cleared before
        /// its own FolderRemoved, so that event carries a Folder whose lists are already empty.
        /// </summary>
        private void FoldersCleared(List<Folder> folders, int parentId)
        {
            foreach (var folder in folders)
            {
                FoldersCleared(folder.SubFolders, folder.ID);
                EmailsCleared(folder.Emails, folder.ID);
                OnFolderRemoved(new(parentId, folder));
            }
            folders.Clear();
        }

        // Email
        public Email? AddEmail(int parentId, string? sender = null, string? recipient = null, string? subject = null, string? content = null)
        {
            ((var id, var time), _) = _server.AddEmail(parentId);
            // A MinValue time means the server created nothing, and the caller gets null.
            if (time == DateTimeOffset.MinValue) return default;
            if (!string.IsNullOrEmpty(sender)) _server.SetEmailSender(id, sender);
            if (!string.IsNullOrEmpty(recipient)) _server.SetEmailRecipient(id, recipient);
            if (!string.IsNullOrEmpty(subject)) _server.SetEmailSubject(id, subject);
            if (!string.IsNullOrEmpty(content)) _server.SetEmailContent(id, content);
            // The result is read back from the server and is not added to any local list, so no
            // EmailAdded is raised here; the folder's next RefreshEmails adds it.
            return CreateEmailInstance(id);
        }

        /// <summary>
        /// Fields are written in a fixed order, and the method stops at the first failed write, so
        /// later fields, including the read status, keep their server values.
        /// </summary>
        private void ChangeEmailImpl(Email email)
        {
            var time = _server.SetEmailSender(email.Id, email.Sender).LastSyncTime;
            if (time == DateTimeOffset.MinValue) return;
            time = _server.SetEmailRecipient(email.Id, email.Recipient).LastSyncTime;
            if (time == DateTimeOffset.MinValue) return;
            time = _server.SetEmailSubject(email.Id, email.Subject).LastSyncTime;
            if (time == DateTimeOffset.MinValue) return;
            time = _server.SetEmailContent(email.Id, email.Content).LastSyncTime;
            if (time == DateTimeOffset.MinValue) return;
            _server.SetEmailStatus(email.Id, email.IsUnread);
        }

        /// <summary>
        /// Reloads the email only if the server reports a change since email.LastSync; EmailChanged
        /// is raised in that case.
        /// </summary>
        public Email ChangeEmail(Email email, int parentId)
        {
            ChangeEmailImpl(email);
            return RefreshEmail(email, parentId);
        }

        public Email ChangeEmailReadStatus(Email email, int parentId)
        {
            _server.SetEmailStatus(email.Id, email.IsUnread);
            return RefreshEmail(email, parentId);
        }
        
        /// <summary>
        /// EmailRemoved is raised before the result is checked; the return value reports whether
        /// the server call succeeded. No local list is touched.
        /// </summary>
        public bool DeleteEmail(Email e, int parentId)
        {
            var time = _server.DeleteEmail(e.Id).LastSyncTime;
            OnEmailRemoved(new(parentId, e));
            return time != DateTimeOffset.MinValue;
        }

        /// <summary>
        /// The sender is not passed to the server. Failure shows in the outer time, and the
        /// returned Email is read back by its new id.
        /// </summary>
        public Email? SendEmail(Email e)
        {
            ((var id, _), var time) = _server.SendEmail(e.Subject, e.Content, e.Recipient);
            if (time == DateTimeOffset.MinValue)
                return default;

            return CreateEmailInstance(id);
        }

        /// <summary>
        /// Top-level folders use -1 as their parent id. On failure, every local folder and email is
        /// announced as removed and MinValue is returned.
        /// </summary>
        public DateTimeOffset RefreshAll(List<Folder> folders, DateTimeOffset lastSync)
        {
            (var ids, var time) = _server.GetFolders();
            if (time == DateTimeOffset.MinValue)
            {
                FoldersCleared(folders, -1);
                folders.Clear();
                return time;
            }

            RefreshSubfolders(folders, ids.ToList(), -1);
            
            return time;
        }

        /// <summary>
        /// Follows the same remove, refresh and add order as RefreshSubfolders. A failed listing
        /// drops every local email, raising EmailRemoved for each one.
        /// </summary>
        private void RefreshEmails(List<Email> emails, int parentId)
        {
            (var ids, var time) = _server.GetFolderEmails(parentId);
            if (time == DateTimeOffset.MinValue)
            {
                EmailsCleared(emails, parentId);
                emails.Clear();
                return;
            }
            var eids = ids.ToList();
            for (int i = 0; i < emails.Count; i++)
            {
                if (!eids.Contains(emails[i].Id))
                {
                    var deleted = emails[i];
                    emails.RemoveAt(i--);
                    OnEmailRemoved(new(parentId, deleted));
                }
            }
            for (int i = 0; i < emails.Count; i++)
                emails[i] = RefreshEmail(emails[i], parentId);

            // Lazy, like AddSubfolders: an id listed twice is added once, and an id whose read
            // fails stays absent and is tried again on the next refresh.
            var newIds = eids.Where(eid => emails.All(em => em.Id != eid));

            foreach (var eid in newIds)
                AddNewEmail(emails, parentId, eid);
        }

        /// <summary>
        /// EmailChanged is raised even if RefreshEmailImpl fails on its first read; LastSync then
        /// stays unchanged, so the next refresh tries again.
        /// </summary>
        private Email RefreshEmail(Email email, int parentId)
        {
            if (!_server.HasEmailChanged(email.Id, email.LastSync))
                return email;
            email = RefreshEmailImpl(email);
            OnEmailChanged(new(parentId, email));
            return email;
        }

        /// <summary>
        /// Fields are read one by one; a failed read returns a partial update with earlier fields
        /// already applied. As in CreateEmailInstance, the recipient's time becomes LastSync, so
        /// the change is announced once.
        /// </summary>
        private Email RefreshEmailImpl(Email email)
        {
            (var recipient, var time) = _server.GetEmailRecipient(email.Id);
            if (time == DateTimeOffset.MinValue) return email;
            email.Recipient = recipient;
            email.LastSync = time;

            (var sender, time) = _server.GetEmailSender(email.Id);
            if (time == DateTimeOffset.MinValue) return email;
            email.Sender = sender;

            (var subject, time) = _server.GetEmailSubject(email.Id);
            if (time == DateTimeOffset.MinValue) return email;
            email.Subject = subject;

            (var content, time) = _server.GetEmailContent(email.Id);
            if (time == DateTimeOffset.MinValue) return email;
            email.Content = content;

            (var timestamp, time) = _server.GetEmailTimestamp(email.Id);
            if (time == DateTimeOffset.MinValue) return email;
            email.Timestamp = timestamp;

            (var isUnread, time) = _server.GetEmailStatus(email.Id);
            if (time != DateTimeOffset.MinValue)
                email.IsUnread = isUnread;

            return email;
        }

        private void CreateEmails(List<Email> emails, int parentId)
        {
            (var ids, var time) = _server.GetFolderEmails(parentId);
            if (time == DateTimeOffset.MinValue) return;
            foreach (var id in ids)
                AddNewEmail(emails, parentId, id);
        }

        private void AddNewEmail(List<Email> emails, int parentId, int emailId)
        {
            var email = CreateEmailInstance(emailId);
            if (!email.HasValue) return;
            emails.Add(email.Value);
            OnEmailAdded(new(parentId, email.Value));
        }

        /// <summary>
        /// All-or-nothing: any failed read gives null. LastSync takes the recipient read's time,
        /// which is what later HasEmailChanged checks measure from.
        /// </summary>
        private Email? CreateEmailInstance(int emailId)
        {
            (var recipient, var recipientTime) = _server.GetEmailRecipient(emailId);
            if (recipientTime == DateTimeOffset.MinValue) return default;
            (var sender, var time) = _server.GetEmailSender(emailId);
            if (time == DateTimeOffset.MinValue) return default;
            (var subject, time) = _server.GetEmailSubject(emailId);
            if (time == DateTimeOffset.MinValue) return default;
            (var content, time) = _server.GetEmailContent(emailId);
            if (time == DateTimeOffset.MinValue) return default;
            (var timestamp, time) = _server.GetEmailTimestamp(emailId);
            if (time == DateTimeOffset.MinValue) return default;
            (var isUnread, time) = _server.GetEmailStatus(emailId);
            if (time == DateTimeOffset.MinValue) return default;

            return new(emailId, sender, recipient, subject, content, timestamp, isUnread, recipientTime);
        }

        private void EmailsCleared(List<Email> emails, int parentId)
        {
            foreach (var email in emails)
            {
                OnEmailRemoved(new(parentId, email));
            }
            emails.Clear();
        }

        /// <summary>
        /// These methods are virtual so a derived class can intercept each event, and the
        /// null-conditional Invoke does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnFolderAdded(FolderEventArgs e)
        {
            FolderAdded?.Invoke(this, e);
        }

        protected virtual void OnFolderRemoved(FolderEventArgs e)
        {
            FolderRemoved?.Invoke(this, e);
        }

        protected virtual void OnFolderChanged(FolderEventArgs e)
        {
            FolderChanged?.Invoke(this, e);
        }

        protected virtual void OnEmailAdded(EmailEventArgs e)
        {
            EmailAdded?.Invoke(this, e);
        }

        protected virtual void OnEmailRemoved(EmailEventArgs e)
        {
            EmailRemoved?.Invoke(this, e);
        }

        protected virtual void OnEmailChanged(EmailEventArgs e)
        {
            EmailChanged?.Invoke(this, e);
        }
    }
}
