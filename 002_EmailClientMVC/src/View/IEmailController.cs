/*
 * Lets a read-only email view reach its Email and start a reply or forward.
 */
using System.Windows.Forms;
using EmailClient.DomainModel;

namespace EmailClient.MVC.View;

public interface IEmailController
{
    Email Email { get; }

    void ComposeReplyEmail(Form owner);
    void ComposeForwardEmail(Form owner);
}
