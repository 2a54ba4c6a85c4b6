/*
 * Opens a window that shows or edits one email; DialogService implements it.
 */
using EmailClient.MVVM.ViewModel;

namespace EmailClient.MVVM.Services;

public interface IDialogService {
    void ShowDetails(EmailViewModel email);
    void EditDetails(EmailViewModel email);
}
