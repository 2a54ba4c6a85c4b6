/*
 * Wraps one Email in a given folder of an Account for binding. It re-raises the model's
 * PropertyChanged events under the same names, and its setters raise extra notifications for
 * derived properties such as Correspondent, CanBeSent, UnreadIndicator and ItemWeight. Reply and
 * Forward build quoted text and open a new draft in the edit dialog. ShowDetails opens drafts for
 * editing and other emails for reading. Send and DeleteDraft act only on drafts, and EditClose
 * asks the hosting window to close. Equality and hashing follow the wrapped Email, so two wrappers
 * of the same email count as equal.
 */
using System;
using System.ComponentModel;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using EmailClient.DomainModel;
using EmailClient.MVVM.Services;

namespace EmailClient.MVVM.ViewModel
{
    public partial class EmailViewModel : ObservableObject, IEquatable<EmailViewModel>
    {
        Account _account;
        Folder _folder; // redundant but makes some things easier to reason about
        Email _email;


        public EmailViewModel(Account account, Folder folder, Email email)
        {
            _account = account;
            _folder = folder;
            _email = email;
            // Because of this subscription, changes to the model made anywhere reach the bindings,
            // including changes from other view models wrapping the same email.
            _email.PropertyChanged += PropagatePropertyChanged;
        }

        private void PropagatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // propagate property changes so the UI is updated when content is changed in the model
            OnPropertyChanged(e.PropertyName);
        }

        private void EditDraft(string subject, string content, string recipient = null)
        {
            var draft = _account.CreateDraft(subject, content, recipient);
            if (draft != null)
                DialogServiceLocator.Instance.EditDetails(new EmailViewModel(_account, _account.DraftFolder, draft));
        }

        [RelayCommand]
        public void Reply()
        {
            var subject = "Re: " + _email.Subject;
            // The header line stays unprefixed, and every following line gets "> ". For example,
            // content "Hi\nBye" becomes the header, then "> Hi" and "> Bye", followed by a final
            // newline. Correspondent makes the reply go to the other party.
            var content = ($"{_email.Sender} at {_email.Timestamp:yyyy-MM-dd HH:mm} sent:\n{_email.Content}").ReplaceLineEndings(Environment.NewLine + "> ") + Environment.NewLine;
            EditDraft(subject, content, Correspondent);
        }

        [RelayCommand]
        public void Forward()
        {
            var subject = "Fwd: " + _email.Subject;
            // ReplaceLineEndings without an argument turns each "\n" into Environment.NewLine. No
            // recipient is passed, so the forwarded draft starts with its recipient unset.
            var content = ($"----\n{_email.Sender} at {_email.Timestamp:yyyy-MM-dd HH:mm} sent:\n{_email.Content}\n----\n").ReplaceLineEndings();
            EditDraft(subject, content);
        }

        [RelayCommand]
        public void ShowDetails()
        {
            // An email opens editable only when its folder is the account's draft folder.
            if(_folder == _account.DraftFolder)
                DialogServiceLocator.Instance.EditDetails(this);
            else
                DialogServiceLocator.Instance.ShowDetails(this);
        }
        
        [RelayCommand(CanExecute = nameof(CanBeSent))]
        public void Send()
        {
            // The check is repeated here because Execute can be called without consulting
            // CanExecute.
            if (CanBeSent)
            {
                _account.SendEmail(_email, true);
                Recipient = string.Empty; // no need to delete from the UI, the PropertyChanged event will initiate a call to Evaluate, which will remove it instead. The content of the draft is not deleted, just the recipient. However, since the recipient is the key for the dictionary, this also results in this particular draft no longer being located by the UI 
                // UnsentDraft depends on the folder's contents rather than on a setter, so it and
                // the delete command must be refreshed by hand before the editor is closed.
                OnPropertyChanged(nameof(UnsentDraft));
                DeleteDraftCommand.NotifyCanExecuteChanged();
                OnEditClose();
            }
        }

        [RelayCommand]
        public void CancelEdit()
        {
            OnEditClose();
        }
  
        /// <summary>
        /// Stays true only while the email is still in the draft folder's list, so it turns false
        /// once the email leaves that list.
        /// </summary>
        public bool UnsentDraft => IsDraft && _folder.Emails.Contains(_email);

        public event EventHandler EditClose;

        /// <summary>
        /// A draft with a null or empty recipient cannot be sent, which keeps the Send button
        /// disabled.
        /// </summary>
        public bool CanBeSent => IsDraft && !string.IsNullOrEmpty(Recipient);

        
        [RelayCommand(CanExecute = nameof(UnsentDraft))]
        public void DeleteDraft()
        {
            if (UnsentDraft)
                _account.DeleteDraft(_email);
        }


        public bool IsDraft => _folder == _account.DraftFolder;

        public string Recipient
        {
            get { return _email.Recipient; }
            set 
            {
                _email.Recipient = value; 
                // Correspondent and CanBeSent are derived from the recipient, so they and the Send
                // command's availability are refreshed on every change.
                OnPropertyChanged(nameof(Correspondent));
                OnPropertyChanged(nameof(CanBeSent));
                SendCommand.NotifyCanExecuteChanged();
            }
        }

        public string Sender
        {
            get { return _email.Sender; }
            set 
            {
                _email.Sender = value;
                OnPropertyChanged(nameof(Correspondent));
            }
        }

        /// <summary>
        /// For an email whose sender is the account's own address, this shows the recipient;
        /// otherwise it shows the sender.
        /// </summary>
        public string Correspondent => _email.Sender == _account.Address ? _email.Recipient : _email.Sender;

        public string Subject
        {
            get { return _email.Subject; }
            set { _email.Subject = value; }
        }

        public string Content
        {
            get { return _email.Content; }
            set { _email.Content = value; }
        }

        public DateTimeOffset Timestamp => _email.Timestamp;

        public bool IsUnread
        {
            get { return _email.IsUnread; }
            set 
            { 
                _email.IsUnread = value; 
                
                // UnreadIndicator and ItemWeight are derived from IsUnread and have no setters of
                // their own, so they are notified here.
                OnPropertyChanged(nameof(UnreadIndicator));
                OnPropertyChanged(nameof(ItemWeight));
            }
        }

        public string UnreadIndicator => _email.IsUnread ? "*" : "";

        public FontWeight ItemWeight => _email.IsUnread ? FontWeights.Bold : FontWeights.Normal;

        internal Email Model => _email;
        /// <summary>
        /// Generates IsSelected and calls OnIsSelectedChanged after each change.
        /// </summary>
        [ObservableProperty]
        bool _isSelected;
        partial void OnIsSelectedChanged(bool value)
        {
            // Only selecting an email marks it read; deselecting leaves its state alone, and the
            // IsUnread check skips redundant writes.
            if(value)
                if(IsUnread)
                    IsUnread = false;
        }

        protected virtual void OnEditClose()
        {
            // The null-conditional call covers the case where no window has subscribed.
            EditClose?.Invoke(this, EventArgs.Empty);
        }

        public bool Equals(EmailViewModel other)
        {
            // A null other passes null to Email.Equals.
            return _email.Equals(other?._email);
        }

        public override bool Equals(object obj)
        {
            return obj is EmailViewModel other && Equals(other);
        }

        public override int GetHashCode()
        {
            // The hash is taken from the same email that Equals compares, which keeps the two
            // consistent for dictionaries and sets.
            return _email.GetHashCode();
        }
    }
}
