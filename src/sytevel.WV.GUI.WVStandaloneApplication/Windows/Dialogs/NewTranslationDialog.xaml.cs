using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using sytevel.WV.Framework.Storage.Interfaces;
using sytevel.WV.Framework.VocabularyModel.VocabularyModel.Interfaces;
using System.Globalization;

namespace sytevel.WV.GUI.WVStandaloneApplication.Windows.Dialogs
{
    /// <summary>
    /// Interaction logic for NewTranslationDialog.xaml
    /// </summary>
    public partial class NewTranslationDialog : BaseDialogWindow
    {
        #region Fields

        private string setName;
        /// <summary>
        /// The first-language combo box binds SelectedItem two-way to this field, so this value is
        /// what it shows as first selected.
        /// </summary>
        private CultureInfo firstLanguage = CultureInfo.CurrentCulture;
        private CultureInfo secondLanguage = CultureInfo.GetCultureInfo("en-GB");
        private string directoryPath;
        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NewTranslationDialog"/> class.
        /// </summary>
        public NewTranslationDialog()
        {
            InitializeComponent();

            // Only specific cultures such as en-GB are offered; neutral ones such as en are left
            // out of both lists.
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            foreach (CultureInfo culture in cultures)
            {
                cmbbxFirstLanguage.Items.Add(culture);
                cmbbxSecondLanguage.Items.Add(culture);
            }

            // The items stay CultureInfo objects and only their English name is shown, so the
            // SelectedItem bindings get a CultureInfo back.
            cmbbxFirstLanguage.DisplayMemberPath = "EnglishName";
            cmbbxSecondLanguage.DisplayMemberPath = "EnglishName";

            // Direction casts SelectedIndex to EDirection, so the item order must follow the enum
            // values. Starting at 0 keeps the cast away from -1 when nothing is picked.
            foreach (EDirection direction in Enum.GetValues(typeof(EDirection)))
                cmbbxDirections.Items.Add(direction);
            cmbbxDirections.SelectedIndex = 0;
            // The bindings in the markup point at this dialog's own properties, which raise no
            // change notification.
            txbxName.DataContext = this;
            txbxDirectory.DataContext = this;
            cmbbxFirstLanguage.DataContext = this;
            cmbbxSecondLanguage.DataContext = this;
        }

        #endregion

        #region Event

        /// <summary>
        /// Shows the SetName and DirectoryPath that the caller set after construction, then writes
        /// the box text back. If the caller set neither, both become empty strings instead of null,
        /// and Path.Combine in BttnOKClick does not throw.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txbxName.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            txbxDirectory.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            txbxName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            txbxDirectory.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the first language culture.
        /// </summary>
        /// <value>The first language culture.</value>
        public CultureInfo FirstLanguageCulture
        {
            get { return firstLanguage; }
            set { firstLanguage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [first language culture enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [first language culture enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool FirstLanguageCultureEnabled
        {
            get { return this.cmbbxFirstLanguage.IsEnabled; }
            set { this.cmbbxFirstLanguage.IsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the second language culture.
        /// </summary>
        /// <value>The second language culture.</value>
        public CultureInfo SecondLanguageCulture
        {
            get { return secondLanguage; }
            set { secondLanguage = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [second language culture enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [second language culture enabled]; otherwise, <c>false</c>.
        /// </value>
        public bool SecondLanguageCultureEnabled
        {
            get { return this.cmbbxSecondLanguage.IsEnabled; }
            set { this.cmbbxSecondLanguage.IsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets the name of the set.
        /// </summary>
        /// <value>The name of the set.</value>
        public string SetName
        {
            get { return this.setName; }
            set { setName = value; }
        }

        /// <summary>
        /// Gets or sets the directory path.
        /// </summary>
        /// <value>The directory path.</value>
        public string DirectoryPath
        {
            get { return this.directoryPath; }
            set { this.directoryPath = value; }
        }

        /// <summary>
        /// Maps the combo index one-to-one onto EDirection in both directions.
        /// </summary>
        public EDirection Direction
        {
            get { return (EDirection)cmbbxDirections.SelectedIndex; }
            set { cmbbxDirections.SelectedIndex = (int)value; }
        }

        public bool DirectionEnabled
        {
            get { return cmbbxDirections.IsEnabled; }
            set { cmbbxDirections.IsEnabled = value; }
        }
        #endregion

        #region Private methods

        private void BttnOKClick(object sender, RoutedEventArgs e)
        {
            // For example, directory C:\Sets and name Verbs give C:\Sets\Verbs plus the extension.
            // An empty directory gives a path relative to the working directory.
            string filepath = Path.Combine(directoryPath, SetName + "." + AppConfigurationManager.VocabularySetFileExtension);
            if (File.Exists(filepath))
            {
                MessageBoxYesNo message = new MessageBoxYesNo();
                message.Title = "File exists";
                message.Message = "Path that you have already selected points existing file. Would you like to overwrite it?";
                // Answering No leaves the dialog open with no result, so the user can change the
                // name or folder.
                if (message.ShowDialog().GetValueOrDefault())
                {
                    this.DialogResult = true;
                    Close();
                    return;
                }
            }
            else
            {
                this.DialogResult = true;
                Close();
            }
        }

        private void bttnPickPathClick(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog openDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                openDialog.Description = "Select folder";
                // Starts the folder browser at the typed path when there is one. The chosen path
                // goes back to DirectoryPath through the text binding.
                if (txbxDirectory.Text != null && !txbxDirectory.Text.Equals(String.Empty))
                {
                    openDialog.SelectedPath = txbxDirectory.Text;
                }

                if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txbxDirectory.Text = openDialog.SelectedPath;
                }
            }
        }

        #endregion
    }
}
