/*
 * Declares the account operations a mail client calls: creating, deleting, sending and changing
 * emails, and refreshing folders. It also declares six events that report added, removed and
 * changed folders and emails, and each handler receives the raising object plus event data naming
 * the parent folder.
 */
using System;
using System.Collections.Generic;
using EmailClient.Transactional.Entity;

namespace EmailClient.Transactional.Service
{
    public delegate void FolderEventHandler(object sender, FolderEventArgs e);
    public delegate void EmailEventHandler(object sender, EmailEventArgs e);

    public interface IAccountService
    {
        event FolderEventHandler? FolderAdded;
        event FolderEventHandler? FolderRemoved;
        event FolderEventHandler? FolderChanged;
        event EmailEventHandler? EmailAdded;
        event EmailEventHandler? EmailRemoved;
        event EmailEventHandler? EmailChanged;

        string GetAccountAddress();

        // Email
        Email? AddEmail(int parentId, string? sender = null, string? recipient = null, string? subject = null, string? content = null);
        bool DeleteEmail(Email e, int parentId);
        Email? SendEmail(Email e);

        // Folder
        DateTimeOffset RefreshAll(List<Folder> folders, DateTimeOffset lastSync);
        /// <summary>
        /// Folder is a struct, so callers must store the returned value to keep the updated Name
        /// and LastSync.
        /// </summary>
        Folder RefreshFolder(Folder folder, int parentId);
        Folder RefreshFolderR(Folder folder, int parentId);

        Email ChangeEmail(Email email, int parentId);
        Email ChangeEmailReadStatus(Email email, int parentId);
    }
}
