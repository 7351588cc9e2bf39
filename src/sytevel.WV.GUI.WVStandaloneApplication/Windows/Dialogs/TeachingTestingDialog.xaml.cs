/*
 * Dialog around a test control whose data source is the ITestManager given through TestManager.
 * The finish handler reads Configuration and TestSummary from that manager, so it must be set
 * before the control finishes. Finishing shows the score, worded for test or learning mode, then
 * closes the dialog. Interrupting, also reached by Escape, asks a yes/no question and closes only
 * on yes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using sytevel.WV.Framework.Testing;
using sytevel.WV.Framework.VocabularyModel;

namespace sytevel.WV.GUI.WVStandaloneApplication.Windows.Dialogs
{
    /// <summary>
    /// Interaction logic for TeachingTestingDialog.xaml
    /// </summary>
    public partial class TeachingTestingDialog : BaseDialogWindow
    {
        public TeachingTestingDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No own field: the property reads and writes the control's DataSource directly.
        /// </summary>
        public ITestManager TestManager
        {
            get { return testControl.DataSource; }
            set { testControl.DataSource = value; }
        }

        private void TeachingTestingFinished(object sender, EventArgs e)
        {
            MessageBoxOk messageBox = new MessageBoxOk();
            messageBox.Title = "Message";
            ITestManager manager = testControl.DataSource;
            if (manager.Configuration.IsInTestMode)
            {
                // Rate is inserted as is before a percent sign, e.g. a Rate of 75 gives "score of
                // 75%".
                messageBox.Message = string.Format("You have finished the test with score of {0}%.",manager.TestSummary.Rate);
            }
            else
            {
                messageBox.Message = string.Format("You have finished learning with score of {0}%.", manager.TestSummary.Rate);
            }
            messageBox.ShowDialog();
            // Close runs only after the modal message box returns.
            this.Close();
        }

        private void TeachingTestingInterrupting(object sender, EventArgs e)
        {
            MessageBoxYesNo messageBox = new MessageBoxYesNo();
            messageBox.Message = "Do you really want to interrupt?";
            messageBox.Title = "Question";
            // GetValueOrDefault counts a null result, such as a box closed without a choice, as
            // no.
            if (messageBox.ShowDialog().GetValueOrDefault())
            {
                this.Close();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        private void BaseDialogWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the same confirmation as an interrupt raised by the control.
            if (e.Key == Key.Escape)
            {
                TeachingTestingInterrupting(sender, EventArgs.Empty);
            }
        }
    }
}
