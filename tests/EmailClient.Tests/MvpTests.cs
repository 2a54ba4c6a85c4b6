/*
 * Runs the shared job tests on the MVP client, joining a fresh AccountView to a transactional
 * Account over Server through an AccountPresenter, and adds a check that an open message window
 * follows changes made on the server.
 */
using EmailClient.MVP.Presenter;
using EmailClient.MVP.View;
using Xunit;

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

    [Fact]
    public void AnOpenMessageFollowsServerChangesAndKeepsItsCorrespondent()
    {
        // The recipient is changed before the window opens, yet the address still shows sender1,
        // so this client displays the sender. The subject changed after opening reaches the open
        // window through a folder refresh.
        Server.SetEmailRecipient(1, "list@mail.example");
        Ui.Select(Tree, "Inbox");
        Ui.DoubleClick(Ui.Row(List, "Cross-group real-time frame"));
        var view = Ui.Opened<EmailView>()!;

        Server.SetEmailSubject(1, "Changed on the server");
        Click("btnRefreshFolder");

        Assert.Equal("Changed on the server", Text(view, "lblSubject"));
        Assert.Equal("sender1@mail.example", Text(view, "lblAddress"));
    }
}
