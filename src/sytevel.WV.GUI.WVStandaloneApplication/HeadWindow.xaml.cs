/*
 * Main window that keeps each open vocabulary set in its own tab of tabControl, pairing a
 * TranslationsTab with the IStorageManager that StorageManagerProvider creates or opens for it.
 * Creating, opening and finishing a teaching or testing session all build a tab the same way: they
 * attach OnSavedStatusChanged and CloseTab, set FileStatus, then add and select the tab.
 * SelectOpenedTab and TabOf find tabs by store location or by store reference.
 * OnSavedStatusChanged and TabControlSelectionChanged keep the Save, Teach and Test buttons in
 * line with the selected tab. Saving goes through SaveVocabularySet, which SaveBeforeClosing
 * reuses when a tab or the whole window closes, and the provider is cleaned only after the window
 * has closed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.IO;
using sytevel.WV.Framework.VocabularyModel;
using System.Windows.Interop;
using sytevel.WV.Framework.Storage.Interfaces;
using sytevel.WV.GUI.WVStandaloneApplication.Windows.Dialogs;
using sytevel.WV.Framework.Storage;
using sytevel.WV.GUI.WVStandaloneApplication.Windows;
using sytevel.WV.Framework.Testing;
using sytevel.WV.GUI.WVStandaloneApplication.Windows.Dialogs.Options;
using TranslationControl = sytevel.WV.GUI.WVStandaloneApplication.Controls.TranslationControl;
using sytevel.WV.GUI.WVStandaloneApplication.Controls;
using sytevel.WV.Framework.Testing.Default;
using System.Timers;

namespace sytevel.WV.GUI.WVStandaloneApplication
{
    /// <summary>
    /// Interaction logic for HeadWindow.xaml
    /// </summary>
    public partial class HeadWindow : BaseWindow
    {
        public HeadWindow()
        {
            InitializeComponent();
            // Registers this window as the ParentWindow of ServiceToWindowAdapter, after
            // InitializeComponent has built it.
            Windows.ServiceToWindowAdapter.ParentWindow = this;
        }

        private void BttnNewTranslationClick(object sender, RoutedEventArgs e)
        {
            NewTranslationDialog dialog = new NewTranslationDialog();
            // The dialog starts in the user data folder; the set is built from the cultures and
            // direction chosen only when the dialog returns true.
            dialog.DirectoryPath = AppConfigurationManager.GetUserDataFolder();
            if (dialog.ShowDialog() == true)
            {
                // create newone
                try
                {
                    // The set exists only in memory here; nothing reaches the disk before
                    // CreateNew below.
                    IVocabularySet vocabularySet = new VocabularySetV10(dialog.FirstLanguageCulture,
                                                                                        dialog.SecondLanguageCulture,
                                                                                        dialog.Direction);
                    // The extension is appended as the dialog did when it asked before overwriting
                    // an existing file, so a dot in the name is kept.
                    string newFilePath = Path.Combine(dialog.DirectoryPath,
                                                      dialog.SetName + "." + AppConfigurationManager.VocabularySetFileExtension);

                    // is this actually newone? Checked before anything is written, so the path of
                    // an already opened set selects its tab instead of overwriting its file.
                    if (SelectOpenedTab(newFilePath))
                        return;
                    // CreateNew writes the set to the new path and registers its store.
                    IStorageManager newStoreManager = StorageManagerProvider.CreateNew(vocabularySet, newFilePath);

                    // ok, now it's safe to create newone
                    TranslationsTab tabItem = new TranslationsTab(dialog.SetName, newStoreManager);
                    // The handler is attached before FileStatus is set and the tab is added.
                    tabItem.InnerControl.StorageManager.SavedStatusChanged += OnSavedStatusChanged;
                    // Marked Saved because CreateNew has just written the file.
                    tabItem.InnerControl.FileStatus = TranslationControl.EFileStatus.Saved;
                    tabItem.CloseTab += CloseTab;
                    tabControl.Items.Add(tabItem);
                    tabControl.SelectedItem = tabItem;
                }
                catch (IOException)
                {
                    // Only an IOException is caught. Since the tab is added last, no tab appears
                    // when creating the file or the tab fails.
                    MessageBoxOk messageBox = new MessageBoxOk();
                    messageBox.Title = "File not accessible";
                    messageBox.Message = "File cannot be accessed, make sure it's not in use.";
                    messageBox.ShowDialog();
                }
            }
        }

        private void CloseTab(object source, RoutedEventArgs args)
        {
            // Only events whose source is a TranslationsTab are handled; any other source is
            // ignored.
            if (args.Source is TranslationsTab &&
                this.tabControl != null)
            {
                TranslationsTab tabItem = (TranslationsTab)args.Source;
                if (tabItem != null)
                {
                    // If the user chose to save and the set is still unsaved afterwards, the tab
                    // and its store stay open.
                    if (!SaveBeforeClosing(tabItem.InnerControl.StorageManager))
                        return;
                    // The store is closed with the provider before its tab leaves the control.
                    StorageManagerProvider.Close(tabItem.InnerControl.StorageManager);
                    tabControl.Items.Remove(tabItem);
                }
            }
        }

        private void BttnSaveTranslationClick(object sender, RoutedEventArgs e)
        {
            // With no selection, or a selected item that is not a TranslationsTab, the click does
            // nothing.
            if (tabControl.SelectedItem != null)
            {
                if (tabControl.SelectedItem is TranslationsTab)
                {
                    SaveVocabularySet(((TranslationsTab)(tabControl.SelectedItem)).InnerControl.StorageManager);
                }
            }
        }

        private void BttnOpenTranslationClick(object sender, RoutedEventArgs e)
        {
            // Uses the WinForms file dialog, starting in the user data folder with the configured
            // extension as the default.
            System.Windows.Forms.OpenFileDialog ofDialog = new System.Windows.Forms.OpenFileDialog();
            ofDialog.DefaultExt = AppConfigurationManager.VocabularySetFileExtension;
            ofDialog.Filter = "Vocabulary set (*.xvs)|*.xvs";
            ofDialog.InitialDirectory = AppConfigurationManager.GetUserDataFolder();

            // has ok been hit?
            if (ofDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A cancelled dialog opens nothing.
                OpenTranslation(ofDialog.FileName);
            }
        }

        /// <summary>
        /// Also reached through OpenWithDispatcher. A path that is already open only selects its
        /// tab; otherwise the provider opens the file, and a tab named after the file name without
        /// its extension is added and marked Saved.
        /// </summary>
        internal void OpenTranslation(string fileName)
        {
            // is this actually opening a running one?
            if (SelectOpenedTab(fileName))
                return;

            // create a new storagemanager
            IStorageManager storageManager = StorageManagerProvider.OpenExisting(fileName);
            // create newone
            TranslationsTab tabItem = new TranslationsTab(Path.GetFileNameWithoutExtension(fileName), storageManager);
            tabItem.CloseTab += CloseTab;
            tabItem.InnerControl.StorageManager.SavedStatusChanged += OnSavedStatusChanged;
            tabItem.InnerControl.FileStatus = TranslationControl.EFileStatus.Saved;
            tabControl.Items.Add(tabItem);
            tabControl.SelectedItem = tabItem;
        }
        
        /// <summary>
        /// Selects the tab whose set is stored at the path, if there is one. Only the exact path
        /// string is compared, so the same file reached through a different casing or a relative
        /// path is not found.
        /// </summary>
        private bool SelectOpenedTab(string path)
        {
            foreach (TranslationsTab item in tabControl.Items)
            {
                // Location is read with "as string", so a store whose location is not a string
                // never matches a non-null path.
                if (item.InnerControl.StorageManager.Location as string == path)
                {
                    // open existing
                    tabControl.SelectedItem = item;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches by reference to the store and returns null when no tab holds it. It maps a
        /// SavedStatusChanged sender to its tab and gives SaveVocabularySet a default name.
        /// </summary>
        private TranslationsTab TabOf(IStorageManager storageManager)
        {
            foreach (TranslationsTab item in tabControl.Items)
            {
                if (item.InnerControl.StorageManager == storageManager)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Save follows the selected tab's status; Teach and Test need at least one translation.
        /// </summary>
        private void ShowSelectedTabState(TranslationsTab selectedTab)
        {
            // For example, a set with zero translations enables neither Teach nor Test, whatever
            // its saved state.
            BttnSaveTranslation.IsEnabled = !selectedTab.InnerControl.StorageManager.IsSaved;
            bttnTeach.IsEnabled = selectedTab.InnerControl.Translations.Count > 0;
            bttnTest.IsEnabled = bttnTeach.IsEnabled;
        }

        /// <summary>
        /// The tab of the store that raised the event shows its status; the buttons follow the
        /// selected tab.
        /// </summary>
        private void OnSavedStatusChanged(object sender, EventArgs args)
        {
            // The sender may belong to a tab that is not selected, so its status is updated apart
            // from the buttons, which follow only the selection.
            TranslationsTab senderTab = TabOf(sender as IStorageManager);
            if (senderTab != null)
            {
                senderTab.InnerControl.FileStatus = senderTab.InnerControl.StorageManager.IsSaved ?
                    TranslationControl.EFileStatus.Saved : TranslationControl.EFileStatus.Modified;
            }
            if (tabControl.SelectedItem != null)
            {
                if (tabControl.SelectedItem is TranslationsTab)
                {
                    // Every change of the set lands here, so Teach and Test follow its count.
                    ShowSelectedTabState((TranslationsTab)tabControl.SelectedItem);
                }
            }
        }

        private void TabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControl.SelectedItem != null)
            {
                if (tabControl.SelectedItem is TranslationsTab)
                {
                    // OnSavedStatusChanged shows the state again whenever the set changes.
                    ShowSelectedTabState((TranslationsTab)tabControl.SelectedItem);
                }
                else
                {
                    // A selected item that is not a TranslationsTab disables Teach and Test but
                    // leaves Save as it was.
                    bttnTeach.IsEnabled = false;
                    bttnTest.IsEnabled = false;
                }
            }
            else
            {
                // With nothing selected, all three buttons are disabled.
                BttnSaveTranslation.IsEnabled = false;
                bttnTeach.IsEnabled = false;
                bttnTest.IsEnabled = false;
            }
        }

        private void BaseWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // save opened ones?
            foreach (TabItem item in tabControl.Items)
            {
                TranslationsTab tabItem = item as TranslationsTab;
                // A save that was cancelled or failed keeps the window open.
                if (tabItem != null && !SaveBeforeClosing(tabItem.InnerControl.StorageManager))
                {
                    // Tabs before this one have already been saved or discarded; tabs after it are
                    // not asked.
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Offers to save an unsaved set. False when the user chose to save and the save was
        /// cancelled, or failed with its IOException caught: the set then stays open with its
        /// changes.
        /// </summary>
        private bool SaveBeforeClosing(IStorageManager storageManager)
        {
            if (!storageManager.IsSaved)
            {
                // save prompt
                MessageBoxYesNo messageBox = new MessageBoxYesNo();
                messageBox.Message = "This translation has not been saved. Would you like to save it now?";
                // Answering no falls through to true, so the caller closes the set and its changes
                // are dropped.
                if (messageBox.ShowDialog() == true)
                {
                    SaveVocabularySet(storageManager);
                    // SaveVocabularySet does nothing for a store that is not LocalStorage, so such
                    // a store also gives false here.
                    return storageManager.IsSaved;
                }
            }
            return true;
        }

        private void BttnTeachClick(object sender, RoutedEventArgs e)
        {
            TranslationsTab selectedTab = tabControl.SelectedItem as TranslationsTab;
            if (selectedTab != null && selectedTab.InnerControl != null)
            {
                // RelatedManager is the store's IVocabularySet, which serves as the dialog's data
                // source and supplies the description.
                IVocabularySet vSet = selectedTab.InnerControl.StorageManager.RelatedManager;
                StartTeachingTestingDialog dialog = new StartTeachingTestingDialog();
                dialog.HeaderText = "Teaching configuration";
                dialog.Title = dialog.HeaderText;
                dialog.DataSource = vSet;
                // Teaching sets a limit of 10 fails and 6 correct guesses in a row; the test path
                // leaves both at the dialog's own values.
                dialog.MaxFailsCount = 10;
                dialog.MaxCorrectSucceedingGuesses = 6;
                dialog.IsInTestMode = false;
                if (dialog.ShowDialog() == true)
                {
                    // show description
                    if (vSet.Description != null && !vSet.Description.Equals(string.Empty))
                    {
                        DescriptionDialog descriptionDialog = new DescriptionDialog();
                        descriptionDialog.Description = vSet.Description;
                        descriptionDialog.IsReadOnly = true;
                        descriptionDialog.ShowDialog();
                    }
                    // everything all right, now start testing
                    StartTeachingTesting(dialog.TestManager);
                }
            }
        }

        /// <summary>
        /// Same flow as BttnTeachClick, but in test mode and without setting the fail and guess
        /// limits.
        /// </summary>
        private void BttnTestClick(object sender, RoutedEventArgs e)
        {
            TranslationsTab selectedTab = tabControl.SelectedItem as TranslationsTab;
            if (selectedTab != null && selectedTab.InnerControl != null)
            {
                IVocabularySet vSet = selectedTab.InnerControl.StorageManager.RelatedManager;
                StartTeachingTestingDialog dialog = new StartTeachingTestingDialog();
                dialog.HeaderText = "Testing configuration";
                dialog.Title = dialog.HeaderText;
                dialog.DataSource = vSet;
                dialog.IsInTestMode = true;
                if (dialog.ShowDialog() == true)
                {
                    // show description
                    if (vSet.Description != null && !vSet.Description.Equals(string.Empty))
                    {
                        DescriptionDialog descriptionDialog = new DescriptionDialog();
                        descriptionDialog.Description = vSet.Description;
                        descriptionDialog.IsReadOnly = true;
                        descriptionDialog.ShowDialog();
                    }
                    // everything all right, now start testing
                    StartTeachingTesting(dialog.TestManager);
                }
            }
        }

        private void StartTeachingTesting(ITestManager manager)
        {
            string tabName = string.Empty;
            // The header of the tab selected before the session names the difficult-words tab. A
            // header that is not a string gives null, which concatenates as an empty string.
            TranslationsTab selectedTab = tabControl.SelectedItem as TranslationsTab;
            if (selectedTab != null)
            {
                tabName = selectedTab.Header as string;
            }
            TeachingTestingDialog testingDialog = new TeachingTestingDialog();
            testingDialog.TestManager = manager;
            // The title follows the mode stored in the manager's configuration, not the button
            // that was clicked.
            if (manager.Configuration.IsInTestMode)
            {
                testingDialog.Title = "Testing..";
            }
            else
            {
                testingDialog.Title = "Teaching..";
            }
            // ShowDialog blocks until the session window closes, so DifficultVocabulary is read
            // only after the session.
            testingDialog.ShowDialog();
            // new tab with difficults
            if (manager.Configuration.IsFailuresSeparationEnabled)
			{
                // For example, a session on the tab "Verbs" gives "diff~Verbs", or a numbered
                // variant if that name is taken.
                string newTabName = "diff~" + tabName;
                newTabName = ProduceUniqueTabName(newTabName, 0);
                // The store gets an empty location, so saving it later goes through the name
                // prompt in SaveVocabularySet.
                TranslationsTab newTabItem = new TranslationsTab(newTabName, StorageManagerProvider.CreateNew(manager.DifficultVocabulary, string.Empty));
                newTabItem.InnerControl.StorageManager.SavedStatusChanged += OnSavedStatusChanged;
                // Shown as Modified because this set has no file yet.
                newTabItem.InnerControl.FileStatus = TranslationControl.EFileStatus.Modified;
                newTabItem.CloseTab += CloseTab;
                tabControl.Items.Add(newTabItem);
                tabControl.SelectedItem = newTabItem;
            }
        }

        private void SaveVocabularySet(IStorageManager storageManager)
        {
            // Only an unsaved LocalStorage store is saved; a null store, a saved store or any
            // other kind returns at once.
            if (storageManager != null && !storageManager.IsSaved && storageManager is LocalStorage)
            {
                try
                {
                    string fileName = storageManager.Location as string;
                    // A null or empty location, as with the difficult-words tab, means the set has
                    // no file yet.
                    if (fileName == null || fileName.Equals(string.Empty))
                    {
                        // create one file
                        NewTranslationDialog dialog = new NewTranslationDialog();
                        dialog.FirstLanguageCulture = storageManager.RelatedManager.GetMotherCulture;
                        // The cultures and direction belong to the existing set, so their fields
                        // are filled in and locked.
                        dialog.FirstLanguageCultureEnabled = false;
                        dialog.SecondLanguageCulture = storageManager.RelatedManager.GetForeignCulture;
                        dialog.SecondLanguageCultureEnabled = false;
                        dialog.Direction = storageManager.RelatedManager.AvailableDirection;
                        dialog.DirectionEnabled = false;
                        dialog.DirectoryPath = AppConfigurationManager.GetUserDataFolder();
                        // set the name of the tab being saved as default name
                        TranslationsTab savedTab = TabOf(storageManager);
                        if (savedTab != null)
                            dialog.SetName = savedTab.Header as string;
                        // Cancelling leaves the store unsaved, which SaveBeforeClosing reads as a
                        // save that did not happen.
                        if (dialog.ShowDialog() == true)
                        {
                            // The extension is appended, as when a set is created, so a dot in the
                            // name is kept.
                            storageManager.SaveManagerAs(Path.Combine(dialog.DirectoryPath, 
                                                         dialog.SetName + "." + AppConfigurationManager.VocabularySetFileExtension));
                        }
                    }
                    else
                    {
                        // A store that already has a file is written back to its own location.
                        storageManager.SaveManager();
                    }
                }
                catch (IOException)
                {
                    // An IOException from either kind of save is shown here rather than passed to
                    // the caller.
                    MessageBoxOk messageBox = new MessageBoxOk();
                    messageBox.Title = "File not accessible";
                    messageBox.Message = "File cannot be accessed, make sure it's not in use.";
                    messageBox.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Calls itself with suffix + 1 until no tab header equals the candidate; suffix 0 means
        /// the bare name. For example, with "diff~Verbs" and "diff~Verbs(1)" open, a call with
        /// ("diff~Verbs", 0) rejects both and returns "diff~Verbs(2)".
        /// </summary>
        private string ProduceUniqueTabName(string suggestedName, int suffix)
        {
            string wantedName = suggestedName;
            if (suffix > 0)
            {  
                wantedName = string.Format("{0}({1})", suggestedName, suffix);
            }
            foreach (TabItem item in tabControl.Items)
            {
                // Each call rescans every tab from the start.
                if (item.Header.Equals(wantedName))
                {
                    return ProduceUniqueTabName(suggestedName, suffix + 1);
                }
            }
            return wantedName;
        }

        private void BaseWindowClosed(object sender, EventArgs e)
        {
            // Runs only once the window has closed, after Closing has offered to save each tab.
            StorageManagerProvider.Clean();
        }

        private void BaseWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Close raises Closing, so unsaved sets are still offered for saving before the
                // window goes.
                this.Close();
            }
        }

        internal void OpenWithDispatcher(string path)
        {
            this.OpenTranslation(path);
            // Activate brings this window to the front after the set has been opened or its tab
            // selected.
            this.Activate();
        }
    }
}
