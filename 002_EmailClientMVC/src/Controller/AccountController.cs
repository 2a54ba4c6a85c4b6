/*
 * Routes mail-client actions to an Account built over the given MailServer and opens the matching
 * form for each email. New, reply and forward each create a draft through the account, fill it,
 * and open an editor owned by the caller's form; when CreateDraft returns null, nothing opens.
 * Each opened form gets its own nested controller that points back to this one, so reply, forward,
 * send and discard all reach the same Account.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EmailClient.Data;
using EmailClient.DomainModel;
using EmailClient.MVC.View;

namespace EmailClient.MVC.Controller;

public class AccountController : IAccountController
{
    public IAccountModel Account { get; }

    public AccountController(MailServer server)
    {
        Account = new Account(server);
    }

    public void Refresh(Folder folder)
    {
        Account.RefreshFolder(folder);
    }

    public void RefreshAll()
    {
        Account.RefreshAll();
    }

    public void ComposeNewEmail(Form owner)
    {
        var draft = Account.CreateDraft();

        if (draft != null)
            ShowEmailEditView(draft, owner);
    }

    public void ComposeReplyEmail(Email email, Form owner)
    {
        var draft = Account.CreateDraft();
        if (draft == null)
            return;

        draft.Subject = $"Re: {email.Subject}";
        draft.Recipient = email.Sender;
        // Every line after the first gets a "> " prefix, and a final line break is added:
        // attribution X with body "Hi\nBye" becomes "X sent:\r\n> Hi\r\n> Bye\r\n" on Windows.
        draft.Content = $"{email.Sender} at {email.Timestamp:yyyy-MM-dd HH:mm} sent:\n{email.Content}".ReplaceLineEndings(Environment.NewLine + "> ") + Environment.NewLine;

        ShowEmailEditView(draft, owner);
    }

    public void ComposeForwardEmail(Email email, Form owner)
    {
        var subject = $"Re: {email.Subject}";
        // With no argument, ReplaceLineEndings turns the \n separators, and any line breaks in the
        // body, into Environment.NewLine.
        var content = $"----\n{email.Sender} at {email.Timestamp:yyyy-MM-dd HH:mm} sent:\n{email.Content}\n----\n".ReplaceLineEndings();

        var draft = Account.CreateDraft(subject, content);

        if (draft == null)
            return;

        ShowEmailEditView(draft, owner);
    }

    public void ShowEmailDetails(Email email, Form owner)
    {
        // Emails in the draft folder reopen in the editor; everything else, including every email
        // when there is no draft folder, opens read-only.
        if (Account.DraftFolder?.Emails.Contains(email) ?? false)
            ShowEmailEditView(email, owner);
        else
            ShowEmailView(email, owner);
    }

    private void ShowEmailView(Email email, Form owner)
    {
        EmailView view = new EmailView(new EmailController(this, email));
        view.Owner = owner;
        view.Show();
    }

    private void ShowEmailEditView(Email email, Form owner)
    {
        EmailEditView view = new EmailEditView(new EmailEditController(this, email));
        view.Owner = owner;
        view.Show();
    }

    public void SetAsRead(Email email)
    {
        email.IsUnread = false;
    }

    private class EmailController(IAccountController parent, Email email) : IEmailController
    {
        private readonly IAccountController _parent = parent;

        public Email Email { get; } = email;

        public void ComposeReplyEmail(Form owner)
        {
            _parent.ComposeReplyEmail(Email, owner);
        }

        public void ComposeForwardEmail(Form owner)
        {
            _parent.ComposeForwardEmail(Email, owner);
        }
    }

    private class EmailEditController(IAccountController parent, Email email) : IEmailEditController
    {
        private readonly IAccountController _parent = parent;
        /// <summary>
        /// Set only after SendEmail returns, so a failed send still asks before closing.
        /// </summary>
        private bool _isSent = false;

        public Email Email { get; } = email;

        public void Send()
        {
            _parent.Account.SendEmail(Email, true);
            _isSent = true;
        }

        public bool CloseUnsent(Form owner)
        {
            if (_isSent)
                return true;

            var confirmation = new CloseConfirmation(owner);
            var result = confirmation.Show();

            // Cancel keeps the editor open, No deletes the draft and closes, and any other result
            // closes and keeps the draft.
            if (result == DialogResult.Cancel)
                return false;

            if (result == DialogResult.No)
            {
                _parent.Account.DeleteDraft(Email);
            }

            return true;
        }
    }
}
