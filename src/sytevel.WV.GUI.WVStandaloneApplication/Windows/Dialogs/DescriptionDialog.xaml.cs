/*
 * Dialog that shows a description in a text box and lets the user apply edits. Apply raises
 * DescriptionChanged and then disables itself until the text changes again. IsReadOnly locks the
 * text box and hides Apply together, so a read-only dialog can only be closed.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace sytevel.WV.GUI.WVStandaloneApplication.Windows.Dialogs
{
    /// <summary>
    /// Interaction logic for DescriptionDialog.xaml
    /// </summary>
    public partial class DescriptionDialog : BaseDialogWindow {
        public event EventHandler DescriptionChanged;
        private Boolean isApplied;
        
        public DescriptionDialog() {
            this.InitializeComponent();
        }
        public DescriptionDialog(ImageSource icon) : this() {
            this.Icon = icon;
        }

        public String Description {
            get {
                return this.txbxDescription.Text;
            }
            set {
                this.txbxDescription.Text = value;
                // Enabled explicitly here as well as by the TextChanged handler, so a newly
                // assigned description can be applied even when no further edits are made.
                this.bttnApply.IsEnabled = true;
            }
        }
        public Boolean IsReadOnly {
            get {
                // Reports true only when both halves hold, so it reads false if either control was
                // changed on its own elsewhere.
                return this.bttnApply.Visibility == Visibility.Hidden && this.txbxDescription.IsReadOnly;
            }
            set {
                this.txbxDescription.IsReadOnly = value;
                // Hidden rather than Collapsed, so the button keeps its layout space and the
                // dialog does not reflow.
                this.bttnApply.Visibility = value ? Visibility.Hidden : Visibility.Visible;
            }
        }
        #region events
        private void BttnCloseClick(Object sender, RoutedEventArgs e) {
            this.Close();
        }
        private void BttnApplyClick(Object sender, RoutedEventArgs e) {
            // Checked first because the event is null when nothing has subscribed.
            if(this.DescriptionChanged != null) {
                this.DescriptionChanged(this, EventArgs.Empty);
            }
            // Disabled after raising, so repeated clicks do not re-raise the event until the text
            // changes again.
            this.bttnApply.IsEnabled = false;
        }
        private void TxbxDescriptionTextChanged(Object sender, System.Windows.Controls.TextChangedEventArgs e) {
            this.bttnApply.IsEnabled = true;
        }
        #endregion
    }    
}
