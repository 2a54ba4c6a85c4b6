using System.Windows;

namespace EmailClient.MVVM.Views
{
    /// <summary>
    /// Interaction logic for EmailEditView.xaml
    /// </summary>
    public partial class EmailEditView : Window
    {
        /// <summary>
        /// Edit window, used for drafts and for new, reply and forward messages.
        /// </summary>
        public EmailEditView()
        {
            InitializeComponent();
        }
    }
}
