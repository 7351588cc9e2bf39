/*
 * Modal yes/no box whose text is set through Message. Yes sets DialogResult to true and No sets it
 * to false. The closing handler turns any other way of closing into false.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace sytevel.WV.GUI.WVStandaloneApplication.Windows
{
    /// <summary>
    /// Interaction logic for MessageBoxYesNo.xaml
    /// </summary>
    public partial class MessageBoxYesNo : BaseDialogWindow
    {
        public MessageBoxYesNo()
        {
            InitializeComponent();
        }

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        private void BttnYesClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            this.Close();
        }

        private void BttnNoClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void BaseDialogWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The condition holds for both false and null, so every result other than true becomes
            // false.
            if (!this.DialogResult.GetValueOrDefault() || !this.DialogResult.HasValue)
            {
                this.DialogResult = false;
            }
        }
    }
}
