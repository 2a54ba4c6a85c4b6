/*
 * Entry point: applies the WinForms settings, builds the mail server, account, main view and its
 * presenter, then runs the message loop until that view closes.
 */
using EmailClient.MVP.Presenter;
using EmailClient.MVP.View;

namespace EmailClient.MVP;

static class Program
{
    /// <summary>
    ///  The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
        ApplicationConfiguration.Initialize();

        var server = new Data.MailServer("user@mail.example");
        var account = new Transactional.Service.Account(server);
        var accountView = new AccountView();
        var accountPresenter = new AccountPresenter(accountView, account);
        Application.Run(accountView);
    }
}
