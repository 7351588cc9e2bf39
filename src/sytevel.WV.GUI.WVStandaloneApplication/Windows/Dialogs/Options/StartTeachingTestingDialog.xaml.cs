/*
 * Collects a drill's options from a combo box of directions, two check boxes and two sliders. On
 * OK it turns them into a TestConfiguration and a TestManager over DataSource, and then sets
 * DialogResult to true. DataSource must be set before OK, since the manager is built on it and it
 * decides which directions can be chosen. IsInTestMode has no control of its own; it is set from
 * outside and disables the run-length slider.
 */
using System;
using System.Windows;
using sytevel.WV.Framework.Testing;
using sytevel.WV.Framework.Testing.Default;
using sytevel.WV.Framework.VocabularyModel;
using sytevel.WV.Framework.VocabularyModel.VocabularyModel.Interfaces;

namespace sytevel.WV.GUI.WVStandaloneApplication.Windows.Dialogs.Options
{
    /// <summary>
    /// Options of a teaching or test session; OK builds its TestManager.
    /// </summary>
    public partial class StartTeachingTestingDialog : BaseDialogWindow
    {
        private IVocabularySet dataSource;
        private bool isInTestMode;
        private ITestManager testManager;

        public StartTeachingTestingDialog()
        {
            InitializeComponent();
            // Lists every ETestDirection value. Index 0 stays selected until DataSource picks a
            // direction.
            cmbbxDirection.ItemsSource = Enum.GetValues(typeof(ETestDirection));
            cmbbxDirection.SelectedIndex = 0;
        }

        #region Properties

        public string HeaderText
        {
            get { return lblHeader.Content as string; }
            set { lblHeader.Content = value; }
        }

        /// <summary>
        /// A set for both directions lets the user pick one; a set for one direction fixes it.
        /// </summary>
        public IVocabularySet DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                // Any available direction other than Both locks the combo box.
                cmbbxDirection.IsEnabled = dataSource.AvailableDirection == EDirection.Both;
                if (dataSource.AvailableDirection == EDirection.ForeignToMother)
                {
                    cmbbxDirection.SelectedItem = ETestDirection.ForeignToMother;
                }
                else
                {
                    // Both MotherToForeign sets and sets for both directions start at
                    // MotherToForeign.
                    cmbbxDirection.SelectedItem = ETestDirection.MotherToForeign;
                }
            }
        }

        public int MaxFailsCount
        {
            // The slider value is a double, and the cast drops any fraction, so 2.9 becomes 2.
            get { return (int)sldrFailsCount.Value; }
            set { sldrFailsCount.Value = value; }
        }

        public int MaxCorrectSucceedingGuesses
        {
            get { return (int)sldrCorrectSucceedingGuesses.Value; }
            set { sldrCorrectSucceedingGuesses.Value = value; }
        }

        /// <summary>
        /// A test asks each word until it is answered once, so its run length is not offered.
        /// </summary>
        public bool IsInTestMode
        {
            get { return isInTestMode; }
            set
            {
                isInTestMode = value;
                sldrCorrectSucceedingGuesses.IsEnabled = !value;
            }
        }

        /// <summary>
        /// Null until OK is pressed.
        /// </summary>
        public ITestManager TestManager
        {
            get { return testManager; }
        }

        #endregion

        private void BttnOKClick(object sender, RoutedEventArgs e)
        {
            // The combo box holds only ETestDirection values, so the unboxing cast holds. In test
            // mode the run-length slider is disabled, but its value is still passed as
            // TriesToSuccess.
            ITestConfiguration configuration = new TestConfiguration((ETestDirection)cmbbxDirection.SelectedItem,
                                                                     chckbxRandomize.IsChecked == true,
                                                                     MaxCorrectSucceedingGuesses,
                                                                     chckbxSeparateFailures.IsChecked == true,
                                                                     MaxFailsCount,
                                                                     IsInTestMode);
            testManager = new TestManager(DataSource, configuration);
            // Setting DialogResult closes a window opened with ShowDialog, and its caller then
            // reads TestManager.
            DialogResult = true;
        }
    }
}
