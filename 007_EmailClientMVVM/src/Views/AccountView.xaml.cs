using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using EmailClient.MVVM.ViewModel;

namespace EmailClient.MVVM.Views
{
    /// <summary>
    /// Interaction logic for AccountView.xaml
    /// </summary>
    public partial class AccountView : Window
    {
        /// <summary>
        /// Main window, opened by the application at startup as its start-up view.
        /// </summary>
        public AccountView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the double-clicked email: the converter takes its view model from the event's
        /// args, and ShowDetailsCommand ignores a click that hit no email.
        /// </summary>
        private void lvFolderEmails_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var converter = (IValueConverter)FindResource("EventArgsToViewModel");
            ((AccountViewModel)DataContext).ShowDetailsCommand.Execute(converter.Convert(e, typeof(EmailViewModel), null, CultureInfo.CurrentCulture));
        }
    }
}
