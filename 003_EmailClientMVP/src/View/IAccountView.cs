/*
 * Declares the contract for the main account screen. The view raises argument-free events for user
 * commands and reports the selected folder and email ids. Callers fill and update its folder tree
 * and email list through its methods.
 */
using System;

namespace EmailClient.MVP.View
{
    /// <summary>
    /// View interface for Account (main application) view.
    /// </summary>
    public interface IAccountView
    {
        #region Events

        event EventHandler SelectedFolderChanged;
        event EventHandler SelectedEmailChanged;
        event EventHandler ComposeEmailExecuted;
        event EventHandler ReplyToExecuted;
        event EventHandler ForwardToExecuted;
        event EventHandler RefreshFolderExecuted;
        event EventHandler RefreshAccountExecuted;
        event EventHandler ShowEmailExecuted;

        #endregion

        #region Properties

        int SelectedFolderId { get; }
        int SelectedEmailId { get; }
        /// <summary>
        /// EmailContent can be read and written, while the two selection ids can only be read from
        /// the view.
        /// </summary>
        string EmailContent { get; set; }
        bool DraftCommandsEnabled { get; set; }
        bool RefreshCommandEnabled { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Folders and emails are addressed by integer id, and omitting parentId passes -1.
        /// </summary>
        void AddFolder(int id, string name, int parentId = -1);
        void RemoveFolder(int id, int parentId = -1);
        void UpdateFolder(int id, string name);
        void ClearEmails();
        void AddEmail(int id, string subject, string address, string date, bool isUnread);
        void RemoveEmail(int id);
        void UpdateEmail(int id, string subject, string address, string date, bool isUnread);

        #endregion
    }
}
