/*
 * Wraps an Account for the main window: it builds one FolderViewModel per account folder, selects
 * the first one and exposes the account-level commands. Reply and Forward depend on SelectedEmail,
 * so their buttons follow the current selection. Compose and the per-email commands hand their
 * work to EmailViewModel or to the dialog service, and refreshes go straight to the Account.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using EmailClient.DomainModel;
using EmailClient.MVVM.Services;

namespace EmailClient.MVVM.ViewModel
{
    public partial class AccountViewModel : ObservableObject
    {
        Account _account;

        public AccountViewModel(Account account, string accountAddress)
        {
            _account = account;

            Folders = new ObservableCollection<FolderViewModel>(
                _account.Folders.Select(f => new FolderViewModel(_account, f))
            );

            // Selecting the first folder makes the window open with content shown; an account with
            // no folders starts with nothing selected.
            var firstFolder = Folders.FirstOrDefault();
            if (firstFolder != null)
                firstFolder.IsSelected = true;
        }

        public ObservableCollection<FolderViewModel> Folders { get; }
        /// <summary>
        /// The generated SelectedEmail setter makes ReplyCommand and ForwardCommand re-run
        /// IsEmailSelected on every change, so their buttons enable and disable with the selection.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(ReplyCommand))]
        [NotifyCanExecuteChangedFor(nameof(ForwardCommand))]
        private EmailViewModel _selectedEmail;

        [RelayCommand]
        private void RefreshFolder(FolderViewModel folder)
        {
            // A null parameter, such as a refresh bound without a folder, refreshes every folder
            // instead of one.
            if (folder == null)
                _account.RefreshAll();
            else
                _account.RefreshFolder(folder.Model);
        }

        [RelayCommand(CanExecute = nameof(IsEmailSelected))]
        private void Reply()
        {
            // The null check still matters because Execute can be called directly even when
            // CanExecute is false.
            if (SelectedEmail != null)
                SelectedEmail.Reply();
        }

        
        [RelayCommand(CanExecute = nameof(IsEmailSelected))]
        private void Forward()
        {
            if (SelectedEmail != null)
                SelectedEmail.Forward();
        }

        [RelayCommand]
        private void Compose()
        {
            var draft = _account.CreateDraft(null, null, null); // all the fields are null, nothing is prepopulated
            // If CreateDraft returns null, no edit dialog opens.
            if (draft != null)
                DialogServiceLocator.Instance.EditDetails(new EmailViewModel(_account, _account.DraftFolder, draft));
        }

        
        [RelayCommand]
        private void ShowDetails(EmailViewModel model)
        {
            if (model != null)
                model.ShowDetails();
        }


        private bool IsEmailSelected()
        {
            return SelectedEmail != null;
        }

        internal Account Model => _account;

    }
}
