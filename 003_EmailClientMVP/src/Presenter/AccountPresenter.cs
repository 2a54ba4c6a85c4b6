/*
 * Connects the main account window to the account service. The constructor subscribes to the
 * service's folder and email events and to the view's commands, then loads the folder tree into
 * _model. Service events are copied into the view, and email events only count when they belong to
 * the folder currently selected. View commands find folders in the tree by ID and call the
 * service. Drafts open in an edit window and other emails in a read-only window, and the events of
 * both windows come back here as service calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EmailClient.Transactional.Entity;
using EmailClient.Transactional.Service;

using EmailClient.MVP.View;

namespace EmailClient.MVP.Presenter;
public class AccountPresenter {
    private readonly IAccountView _view;
    private readonly IAccountService _modelService;
    /// <summary>
    /// Folder tree passed to RefreshAll. FindFolder searches it, and ChangeCurrentEmailInView
    /// writes read-status changes back into its email lists.
    /// </summary>
    private readonly List<Folder> _model;
    /// <summary>
    /// Holds the value RefreshAll returned last, which is passed back on the next call. It starts
    /// at DateTimeOffset.MinValue.
    /// </summary>
    private DateTimeOffset _modelLastSync;

    /// <summary>
    /// -1 means no folder is known. The IDs are taken from folder events whose name matches
    /// _draftFolderName or _sentFolderName exactly, and are reset to -1 when that folder is removed
    /// or renamed away.
    /// </summary>
    private int _sentFolderId = -1;
    private int _draftFolderId = -1;
    private readonly string _draftFolderName = "Drafts";
    private readonly string _sentFolderName = "Sent";

    public AccountPresenter(IAccountView view, IAccountService modelService) {
        _model = new List<Folder>();
        _modelLastSync = DateTimeOffset.MinValue;
        _modelService = modelService;
        _modelService.FolderAdded += AddFolderToView;
        _modelService.FolderRemoved += RemoveFolderFromView;
        _modelService.FolderChanged += UpdateFolderInView;
        _modelService.EmailAdded += AddEmailToView;
        _modelService.EmailRemoved += RemoveEmailFromView;
        _modelService.EmailChanged += UpdateEmailInView;
        _view = view;
        _view.ComposeEmailExecuted += CreateEmptyDraft;
        _view.ReplyToExecuted += ReplyToSelected;
        _view.ForwardToExecuted += ForwardSelected;
        _view.SelectedFolderChanged += ChangeCurrentFolderInView;
        _view.SelectedEmailChanged += ChangeCurrentEmailInView;
        _view.RefreshFolderExecuted += RefreshCurrentFolder;
        _view.RefreshAccountExecuted += RefreshModel;
        _view.ShowEmailExecuted += ShowEmailDetails;
        // This runs after every handler is attached, so any folder or email events raised during
        // the first refresh already reach the view and set the Drafts and Sent IDs.
        RefreshModelImpl();
    }

    void RefreshModelImpl() {
        _modelLastSync = _modelService.RefreshAll(_model, _modelLastSync);
    }

    /// <summary>
    /// Does nothing without a selected email. In the Drafts folder the email opens for editing;
    /// elsewhere it opens read-only, with the selected folder as its parent.
    /// </summary>
    void ShowEmailDetails(object? sender, EventArgs e){
        Email? selectedEmail = SelectedEmail;
        if (!selectedEmail.HasValue) return;
        if (_view.SelectedFolderId == _draftFolderId) ShowDraftEdit(selectedEmail.Value);
        else ShowEmail(selectedEmail.Value, _view.SelectedFolderId);
    }

    void RefreshModel(object? sender, EventArgs e) {
        RefreshModelImpl();
    }

    void RefreshCurrentFolder(object? sender, EventArgs e) {
        int currentFolderId = _view.SelectedFolderId;
        RefreshFolderImpl(currentFolderId);
    }

    /// <summary>
    /// Top-level folders get parent -1. An ID that is not in the tree does nothing.
    /// </summary>
    void RefreshFolderImpl(int folderId) {
        var (folder, parentId) = FindFolder(folderId);
        if (folder.HasValue) _modelService.RefreshFolder(folder.Value, parentId);
    }

    /// <summary>
    /// Scans the selected folder for the selected ID. An unread match is marked read through the
    /// service, and the returned email replaces the list entry. The content pane then shows the
    /// match, or an empty string if there is none. Draft commands are enabled only when an email
    /// matched.
    /// </summary>
    void ChangeCurrentEmailInView(object? sender, EventArgs e) {
        var currentFolder = FindFolder(_view.SelectedFolderId).folder;
        Email? currentEmail = default;
        int toMatch = _view.SelectedEmailId;
        if (currentFolder.HasValue) {
            for (int i = 0; i < currentFolder.Value.Emails.Count; i++){
                if (currentFolder.Value.Emails[i].Id == toMatch) {
                    if (currentFolder.Value.Emails[i].IsUnread) {
                        currentFolder.Value.Emails[i] = _modelService.ChangeEmailReadStatus(
                            currentFolder.Value.Emails[i] with { IsUnread = false }, 
                            currentFolder.Value.ID);
                    }
                    currentEmail = currentFolder.Value.Emails[i];
                }
            }
        }
        bool selected = currentEmail.HasValue;
        _view.EmailContent = selected ? currentEmail.Value.Content : string.Empty;
        _view.DraftCommandsEnabled = selected;
    }

    (Folder? folder, int parentId) FindFolder(int folderId) {
        return FindFolder(folderId, _model, -1);
    }

    (Folder? folder, int parentId) FindFolder(int folderId, List<Folder> subFolders, int parentId) {
        foreach (var subFolder in subFolders) {
            if (subFolder.ID == folderId) return (subFolder, parentId);
            var subResult = FindFolder(folderId, subFolder.SubFolders, subFolder.ID);
            if (subResult.folder.HasValue) return subResult;
        }
        return (default, -1);
    }

    void ChangeCurrentFolderInView(object? sender, EventArgs e) {
        var (currentFolder, parentId) = FindFolder(_view.SelectedFolderId);
        // Each folder change reloads it from the service before listing, so the list shows the
        // current contents. The list is cleared after the reload, whose EmailAdded events also
        // reach it, so each email is listed once; an unknown selection leaves it empty and
        // refresh disabled.
        if (currentFolder.HasValue) currentFolder = _modelService.RefreshFolder(currentFolder.Value, parentId);
        _view.ClearEmails();
        _view.RefreshCommandEnabled = currentFolder.HasValue;
        if (!currentFolder.HasValue) return;
        foreach(var email in currentFolder.Value.Emails) AddEmailToViewImpl(email);
    }

    void ForwardSelected(object? sender, EventArgs e) {
        Email? selectedEmail = SelectedEmail;
        if (!selectedEmail.HasValue) return;
        CreateForwardDraftImpl(selectedEmail.Value);
    }

    /// <summary>
    /// The original is wrapped between dashed lines under a sender-and-time header.
    /// ReplaceLineEndings turns each \n into the platform newline. The recipient is left empty.
    /// </summary>
    void CreateForwardDraftImpl(Email toForward) {
        var subject = $"Re: {toForward.Subject}";
        var content = $"----\n{toForward.Sender} at {toForward.Timestamp:yyyy-MM-dd HH:mm} sent:\n{toForward.Content}\n----\n".ReplaceLineEndings();
        CreateDraftImpl(subject, content, string.Empty);
    }

    /// <summary>
    /// Returns the first email in the selected folder whose ID matches the selection, or null if
    /// the folder is unknown or nothing matches. Unlike ChangeCurrentEmailInView, it leaves the
    /// read status unchanged.
    /// </summary>
    Email? SelectedEmail {
        get {
            int folderId = _view.SelectedFolderId;
            int selectedId = _view.SelectedEmailId;
            var currentFolder = FindFolder(folderId).folder;
            if (!currentFolder.HasValue) return null;
            Email? selectedEmail = default;
            foreach (var e in currentFolder.Value.Emails) if (e.Id == selectedId) { selectedEmail = e; break; }
            return selectedEmail;
        }
    }

    /// <summary>
    /// The draft is created in the Drafts folder, with the account address as sender. If the
    /// service returns null, nothing opens. If Drafts is the folder on screen, it is refreshed so
    /// the new draft is listed before the editor opens.
    /// </summary>
    void CreateDraftImpl(string subject, string content, string recipient) {
        var draft = _modelService.AddEmail(_draftFolderId, _modelService.GetAccountAddress(), recipient, subject, content);
        if (!draft.HasValue) return;
        if (_view.SelectedFolderId == _draftFolderId) RefreshFolderImpl(_draftFolderId);
        ShowDraftEdit(draft.Value);
    }

    /// <summary>
    /// Each call opens a new editor owned by the main form; the owner is null if the view is not a
    /// Form. The presenter is not stored here. It is reachable through the view's event
    /// subscriptions, and its events lead back to UpdateDraft, SendDraft and DeleteDraft.
    /// </summary>
    void ShowDraftEdit(Email draftEmail){
        var view = new EmailEditView(_view as Form);
        var presenter = new EmailEditPresenter(draftEmail, _draftFolderId, view);
        presenter.DeleteExecuted += DeleteDraft;
        presenter.SentExecuted += SendDraft;
        presenter.UpdateExecuted += UpdateDraft;
        view.Show();
    }

    void UpdateDraft(object? sender, EmailEventArgs e) {
        _modelService.ChangeEmail(e.Email, e.ParentFolderId);
        RefreshFolderImpl(_draftFolderId);
    }

    void ShowEmail(Email email, int parentId) {
        var detailsView = new EmailView(_view as Form);
        var detailsPresenter = new EmailPresenter(_modelService, email, parentId, detailsView);
        detailsPresenter.ForwardEmailExecuted += CreateForwardDraft;
        detailsPresenter.ReplyToExecuted += CreateReplyDraft;
        detailsView.Show();
    }

    void CreateForwardDraft(object? sender, EmailEventArgs e) {
        CreateForwardDraftImpl(e.Email);
    }

    void CreateReplyDraft(object? sender, EmailEventArgs e){
        CreateReplyDraftImpl(e.Email);
    }

    /// <summary>
    /// Sends the edited draft and then refreshes the Sent folder. The editor raises DeleteExecuted
    /// right after this, so the stored draft is removed by DeleteDraft.
    /// </summary>
    void SendDraft(object? sender, EmailEventArgs e)
    {
        _modelService.SendEmail(e.Email);
        RefreshFolderImpl(_sentFolderId);
    }

    void DeleteDraft(object? sender, EmailEventArgs e)
    {
        _modelService.DeleteEmail(e.Email, e.ParentFolderId);
        RefreshFolderImpl(_draftFolderId);
    }

    void ReplyToSelected(object? sender, EventArgs e) {
        Email? selectedEmail = SelectedEmail;
        if (!selectedEmail.HasValue) return;
        CreateReplyDraftImpl(selectedEmail.Value);
    }

    /// <summary>
    /// ReplaceLineEndings with this replacement puts "&gt; " after every newline, so each line
    /// except the header is quoted. Example: "X at T sent:\nHi\nBye" becomes "X at T sent:",
    /// newline "&gt; Hi", newline "&gt; Bye", plus the closing newline.
    /// </summary>
    void CreateReplyDraftImpl(Email email){
        var subject = $"Re: {email.Subject}";
        var content = (
            $"{email.Sender} at {email.Timestamp:yyyy-MM-dd HH:mm} sent:\n{email.Content}"
            .ReplaceLineEndings($"{Environment.NewLine}> ")
            + Environment.NewLine
        );
        // If the account sent the original, the reply goes to its recipient; otherwise it goes
        // back to its sender.
        var recipient = email.Sender == _modelService.GetAccountAddress() ? email.Recipient : email.Sender;
        CreateDraftImpl(subject, content, recipient);
    }

    void CreateEmptyDraft(object? sender, EventArgs e) {
        CreateDraftImpl(string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Ignored unless the email's folder is the one shown. The address column shows the sender when
    /// the account is the recipient, and otherwise shows the recipient, the same as
    /// AddEmailToViewImpl.
    /// </summary>
    void UpdateEmailInView(object? sender, EmailEventArgs e) {
        if (e.ParentFolderId != _view.SelectedFolderId) return;
        _view.UpdateEmail(e.Email.Id, e.Email.Subject, 
            e.Email.Recipient == _modelService.GetAccountAddress() ? e.Email.Sender : e.Email.Recipient, 
            e.Email.Timestamp.ToString("yyyy-MM-dd HH:mm"), e.Email.IsUnread);
    }

    void RemoveEmailFromView(object? sender, EmailEventArgs e) {
        if (_view.SelectedFolderId == e.ParentFolderId) _view.RemoveEmail(e.Email.Id);
    }

    void AddEmailToView(object? sender, EmailEventArgs e) {
        if (_view.SelectedFolderId == e.ParentFolderId) AddEmailToViewImpl(e.Email);
    }

    void AddEmailToViewImpl(Email email) {
        _view.AddEmail(email.Id, email.Subject, 
            email.Recipient == _modelService.GetAccountAddress() ? email.Sender : email.Recipient, 
            email.Timestamp.ToString("yyyy-MM-dd HH:mm"), email.IsUnread);
    }

    /// <summary>
    /// A folder renamed to Drafts or Sent takes over that role. If the tracked folder is renamed to
    /// anything else, its ID is reset to -1.
    /// </summary>
    void UpdateFolderInView(object? sender, FolderEventArgs e) {
        _view.UpdateFolder(e.Folder.ID, e.Folder.Name);
        if (e.Folder.Name == _draftFolderName) _draftFolderId = e.Folder.ID;
        else if (e.Folder.ID == _draftFolderId) _draftFolderId = -1;
        if (e.Folder.Name == _sentFolderName) _sentFolderId = e.Folder.ID;
        else if (e.Folder.ID == _sentFolderId) _sentFolderId = -1;
    }

    void RemoveFolderFromView(object? sender, FolderEventArgs e) {
        _view.RemoveFolder(e.Folder.ID, e.ParentFolderId);
        if (e.Folder.ID == _sentFolderId) _sentFolderId = -1;
        if (e.Folder.ID == _draftFolderId) _draftFolderId = -1;
    }

    /// <summary>
    /// A newly added folder named Drafts or Sent replaces any earlier ID for that role.
    /// </summary>
    void AddFolderToView(object? sender, FolderEventArgs e) {
        _view.AddFolder(e.Folder.ID, e.Folder.Name, e.ParentFolderId);
        if (e.Folder.Name == _draftFolderName) _draftFolderId = e.Folder.ID;
        else if (e.Folder.Name == _sentFolderName) _sentFolderId = e.Folder.ID;
    }
}
