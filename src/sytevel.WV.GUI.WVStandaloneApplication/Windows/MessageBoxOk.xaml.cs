/*
 * A modal message window with one OK button that shows lblMessage's text; closing it any way
 * reports a true result.
 */
using System.Windows;
using System.Windows.Controls;

namespace sytevel.WV.GUI.WVStandaloneApplication.Windows
{
    /// <summary>
    /// Interaction logic for MessageBoxOk.xaml
    /// </summary>
    public partial class MessageBoxOk : BaseDialogWindow
    {
        public MessageBoxOk()
        {
            InitializeComponent();
        }

        public string Message
        {
            get
            {
                return lblMessage.Text;
            }
            set
            {
                lblMessage.Text = value;
            }
        }

        private void BttnOkClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BaseDialogWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Set while closing, so ShowDialog returns true whether OK or the window's own close
            // ended it.
            this.DialogResult = true;
        }
    }
}
