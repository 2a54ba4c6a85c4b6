/*
 * Gives an edit view its draft, sending, and permission to close.
 */
using System.Windows.Forms;
using EmailClient.DomainModel;

namespace EmailClient.MVC.View;

public interface IEmailEditController
{
    Email Email { get; }

    void Send();

    bool CloseUnsent(Form owner);
}
