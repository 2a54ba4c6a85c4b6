/*
 * Window that shows an email's details; its code-behind only loads the layout and closes the
 * window when the close button is clicked.
 */
using System.Windows;

namespace EmailClient.MVVM.Views
{
    /// <summary>
    /// Interaction logic for EmailDetailsView.xaml
    /// </summary>
    public partial class EmailDetailsView : Window
    {
        public EmailDetailsView()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
