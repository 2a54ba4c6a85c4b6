/*
 * Creates one AccountViewModel over a new MailServer with a fixed address and exposes it through
 * ViewModel.
 */
using EmailClient.DomainModel;
using EmailClient.MVVM.ViewModel;
using EmailClient.Data;

namespace EmailClient.MVVM.Services;

public class AccountLocator {
    public AccountLocator() {
        MailServer server = new("user@mail.example");
        ViewModel = new(new(server), server.Address);
    }

    public AccountViewModel ViewModel { get; }
}
