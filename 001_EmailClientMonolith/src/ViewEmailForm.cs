/*
 * Shows one email read-only, filling its labels and body from the mail server in the constructor,
 * then hands reply or forward requests for that email back to the owning main window.
 */
using EmailClient.Data;

namespace EmailClient.Monolith;

public partial class ViewEmailForm : Form
{
    /// <summary>
    /// Kept so the reply and forward buttons act on the same email.
    /// </summary>
    private readonly int _emailId;

    public ViewEmailForm(MailServer server, int emailId)
    {
        InitializeComponent();

        _emailId = emailId;

        var sender = server.GetEmailSender(_emailId).Result;
        // When the server's own address sent the email, the recipient is shown instead, so the
        // label always names the other party.
        lblAddress.Text = sender == server.Address
            ? server.GetEmailRecipient(emailId).Result
            : sender;
        lblSubject.Text = server.GetEmailSubject(_emailId).Result;
        lblTimestamp.Text = server.GetEmailTimestamp(_emailId).Result.ToString("yyyy-MM-dd HH:mm");
        tbContent.Text = server.GetEmailContent(_emailId).Result;
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Does nothing unless the form's owner is a MainWindow.
    /// </summary>
    private void btnReplyTo_Click(object sender, EventArgs e)
    {
        (Owner as MainWindow)?.ShowReplyEdit(_emailId);
    }

    private void btnForwardEmail_Click(object sender, EventArgs e)
    {
        (Owner as MainWindow)?.ShowForwardEdit(_emailId);
    }
}
