using System.Windows;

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
    }
}
