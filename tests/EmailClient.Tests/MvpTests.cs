using EmailClient.MVP.Presenter;
using EmailClient.MVP.View;

namespace EmailClient.Tests;

/// <summary>The eight jobs of 003, through AccountView and AccountPresenter as Program joins them.</summary>
public class MvpTests : ModelClientTests<EmailEditView, EmailView>
{
    readonly AccountView _main;

    public MvpTests()
    {
        _main = new AccountView();
        new AccountPresenter(_main, new Transactional.Service.Account(Server));
        Ui.Show(_main);
    }

    protected override Form Main => _main;

    protected override string Correspondent(int sender) => $"sender{sender}@mail.example";
}
