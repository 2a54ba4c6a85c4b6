using EmailClient.MVC.Controller;
using EmailClient.MVC.View;

namespace EmailClient.Tests;

/// <summary>The eight jobs of 002, through AccountView over AccountController as Program joins them.</summary>
public class MvcTests : ModelClientTests<EmailEditView, EmailView>
{
    readonly AccountView _main;

    public MvcTests() => _main = Ui.Show(new AccountView(new AccountController(Server)));

    protected override Form Main => _main;

    /// <summary>MVC's own choice: the list and the message window show the recipient.</summary>
    protected override string Correspondent(int sender) => "user@mail.example";
}
