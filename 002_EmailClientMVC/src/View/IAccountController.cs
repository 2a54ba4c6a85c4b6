/*
 * Actions the account-level controller offers the views: refreshing folders, composing, opening
 * and marking emails, and reaching the account model.
 */
using System.Windows.Forms;
using EmailClient.DomainModel;

namespace EmailClient.MVC.View;

public interface IAccountController
{
    IAccountModel Account { get; }

    void Refresh(Folder folder);

    void RefreshAll();
    void ComposeNewEmail(Form owner);
    void ComposeReplyEmail(Email email, Form owner);
    void ComposeForwardEmail(Email email, Form owner);
    void ShowEmailDetails(Email email, Form owner);
    void SetAsRead(Email email);
}
