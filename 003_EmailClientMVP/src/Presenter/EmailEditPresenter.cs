/*
 * Runs a draft editor. It fills the view from the draft and turns the Save, Send and close actions
 * into UpdateExecuted, SentExecuted and DeleteExecuted events that carry the parent folder ID; the
 * service calls are left to the subscriber. Sending raises SentExecuted with the edited copy, then
 * DeleteExecuted with the stored draft, and closes the window. Closing asks the user first unless
 * the draft was sent, and afterwards detaches every view handler.
 */
using System;

using EmailClient.Transactional.Service;
using EmailClient.Transactional.Entity;
using EmailClient.MVP.View;

using System.Windows.Forms;

namespace EmailClient.MVP.Presenter;
public class EmailEditPresenter
{
    private readonly IEmailEditView _view;
    /// <summary>
    /// The draft as it was passed in, which is never modified. Edits are read from the view each
    /// time EditedEmail is used.
    /// </summary>
    private readonly Email _email;
    private readonly int _parentFolderId;
    /// <summary>
    /// Set by SendEmail before it closes the view, so ConfirmClose returns without showing the
    /// dialog.
    /// </summary>
    private bool _sent = false;

    public event EmailEventHandler? UpdateExecuted;
    public event EmailEventHandler? SentExecuted;
    public event EmailEventHandler? DeleteExecuted;

    public EmailEditPresenter(Email email, int parentFolderId, IEmailEditView view)
    {
        _email = email;
        _parentFolderId = parentFolderId;
        _view = view;
        _view.UpdateExecuted += SaveEmail;
        _view.SendExecuted += SendEmail;
        _view.CancelExecuting += ConfirmClose;
        _view.CancelExecuted += RemoveHandlers;
        _view.EmailContent = email.Content;
        _view.EmailRecipient = email.Recipient;
        _view.EmailSubject = email.Subject;
    }

    /// <summary>
    /// The draft with the recipient, subject and text the view shows now.
    /// </summary>
    Email EditedEmail => _email with { Recipient = _view.EmailRecipient, Subject = _view.EmailSubject, Content = _view.EmailContent };

    void SaveEmail(object? sender, EventArgs e) {
        OnUpdateExecuted(new EmailEventArgs(_parentFolderId, EditedEmail));
    }

    /// <summary>
    /// Runs once the view has closed, so the view no longer calls into this presenter.
    /// </summary>
    void RemoveHandlers(object? sender, EventArgs e) {
        _view.UpdateExecuted -= SaveEmail;
        _view.SendExecuted -= SendEmail;
        _view.CancelExecuting -= ConfirmClose;
        _view.CancelExecuted -= RemoveHandlers;
    }

    void ConfirmClose(object? sender, System.ComponentModel.CancelEventArgs e) {
        if (_sent) return;
        var dialogResult = _view.ShowCloseConfirmationDialog();
        switch (dialogResult)
        {
            // Setting Cancel stops the close, and the editor stays open with its edits.
            case DialogResult.Cancel: { e.Cancel = true; break; }
            // No means discard: the stored draft is deleted. Yes saves the edited fields into it.
            case DialogResult.No: { OnDeleteExecuted(new EmailEventArgs(_parentFolderId, _email)); break; }
            case DialogResult.Yes: { SaveEmail(sender, e); break; }
            default: break;
        }
    }

    /// <summary>
    /// Order: the edited copy goes out first, then the original draft is deleted. _sent is set
    /// before Close, so any close confirmation raised while closing skips the dialog.
    /// </summary>
    void SendEmail(object? sender, EventArgs e)
    {
        OnSentExecuted(new EmailEventArgs(_parentFolderId, EditedEmail));
        OnDeleteExecuted(new EmailEventArgs(_parentFolderId, _email));
        _sent = true;
        _view.Close();
    }

    protected virtual void OnSentExecuted(EmailEventArgs e)
    {
        SentExecuted?.Invoke(this, e);
    }

    protected virtual void OnDeleteExecuted(EmailEventArgs e)
    {
        DeleteExecuted?.Invoke(this, e);
    }

    protected virtual void OnUpdateExecuted(EmailEventArgs e)
    {
        UpdateExecuted?.Invoke(this, e);
    }
}
