/*
 * Fills a read-only email window and keeps it up to date. It listens to the service's EmailChanged
 * event and shows the new data when the ID matches. Reply and Forward presses are passed on as
 * events carrying the current email and parent folder ID. When the view closes, every subscription
 * is removed, including the one on the shared service.
 */
using EmailClient.Transactional.Service;
using EmailClient.Transactional.Entity;
using EmailClient.MVP.View;
using System;

namespace EmailClient.MVP.Presenter;
public class EmailPresenter {
    private readonly IAccountService _modelService;
    private readonly IEmailView _view;
    /// <summary>
    /// Replaced whenever EmailChanged reports the same ID, so Reply and Forward always use the
    /// latest data.
    /// </summary>
    private Email _email;
    private readonly int _parentFolderId;

    public event EmailEventHandler? ReplyToExecuted;
    public event EmailEventHandler? ForwardEmailExecuted;

    public EmailPresenter(IAccountService modelService, Email email, int parentFolderId, IEmailView view) {
        _email = email;
        _parentFolderId = parentFolderId;
        _modelService = modelService;
        _view = view;
        _modelService.EmailChanged += UpdateEmailInView;
        _view.ViewClosed += RemoveHandlers;
        _view.ForwardToExecuted += ForwardEmail;
        _view.ReplyToExecuted += ReplyToEmail;
        _view.SetEmailSubject(email.Subject);
        // Shows the other party: the recipient if the account sent the email, otherwise the
        // sender.
        _view.SetEmailAddress(email.Sender == modelService.GetAccountAddress() ? email.Recipient : email.Sender);
        _view.SetEmailContent(email.Content);
        _view.SetEmailDate(email.Timestamp.ToString("yyyy-MM-dd HH:mm"));
    }

    void UpdateEmailInView(object? sender, EmailEventArgs e) {
        // Matches on ID only, whichever folder the event names.
        if (e.Email.Id != _email.Id) return;
        _email = e.Email;
        UpdateEmailInViewImpl();
    }

    void UpdateEmailInViewImpl() {
        // The same other party as the constructor shows. The date is not refreshed here.
        _view.SetEmailAddress(_email.Sender == _modelService.GetAccountAddress() ? _email.Recipient : _email.Sender);
        _view.SetEmailSubject(_email.Subject);
        _view.SetEmailContent(_email.Content);
    }

    void ReplyToEmail(object? sender, EventArgs e) {
        OnReplyToExecuted(new EmailEventArgs(_parentFolderId, _email));
    }

    void ForwardEmail(object? sender, EventArgs e) {
        OnForwardEmailExecuted(new EmailEventArgs(_parentFolderId, _email));
    }

    /// <summary>
    /// Without this, the service's event would keep this presenter and its closed window reachable
    /// and would keep updating them.
    /// </summary>
    void RemoveHandlers(object? sender, EventArgs e) {
        _modelService.EmailChanged -= UpdateEmailInView;
        _view.ForwardToExecuted -= ForwardEmail;
        _view.ReplyToExecuted -= ReplyToEmail;
        _view.ViewClosed -= RemoveHandlers;
    }

    protected virtual void OnReplyToExecuted(EmailEventArgs e) {
        ReplyToExecuted?.Invoke(this, e);
    }

    protected virtual void OnForwardEmailExecuted(EmailEventArgs e) {
        ForwardEmailExecuted?.Invoke(this, e);
    }
}
