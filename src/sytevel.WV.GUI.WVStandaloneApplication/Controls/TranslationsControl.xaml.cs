/*
 * Edits the translations of the set held by a storage manager through a small state machine.
 * Buttons and list selection call ChangeState, which raises StateChanged. OnStateChanged records
 * the state, fills the three text fields from the translation passed along, and enables what the
 * state allows. OK builds a new Translation from the fields and either adds it or replaces the
 * selected one. Remove deletes the selected index. OK, Remove and Cancel all end by re-reading the
 * list selection, which returns the control to INITIAL or ITEM_SELECTED.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using sytevel.WV.Framework.Storage.Interfaces;
using sytevel.WV.Framework.VocabularyModel;
using sytevel.WV.Framework.VocabularyModel.ImplementationV10;
using sytevel.WV.GUI.WVStandaloneApplication.Controls.TranslationControl;
using sytevel.WV.GUI.WVStandaloneApplication.Windows.Dialogs;

namespace sytevel.WV.GUI.WVStandaloneApplication.Controls
{
    /// <summary>
    /// Lists the translations of one set and edits them. Every change goes through the set, whose
    /// CollectionChanged refreshes the list and marks the store unsaved.
    /// </summary>
    public partial class TranslationsControl : UserControl
    {
        private IStorageManager storageManager;
        private EFileStatus fileStatus;
        /// <summary>
        /// The last announced state. Selection changes read it to ignore themselves while editing,
        /// and OK reads it to tell adding from editing.
        /// </summary>
        private ETranslationControlState state;

        internal event StateChangedDelegate StateChanged;

        public TranslationsControl(IStorageManager manager)
        {
            InitializeComponent();
            storageManager = manager;
            // Subscribed before the first ChangeState, so the INITIAL call below already sets up
            // the controls. Without a subscriber, ChangeState does nothing.
            StateChanged += OnStateChanged;
            // Bound once to the set the manager holds at construction.
            lstTranslations.ItemsSource = Translations;
            ChangeState(ETranslationControlState.INITIAL, null);
        }

        #region Properties

        public IStorageManager StorageManager
        {
            get { return storageManager; }
        }

        public IVocabularySet Translations
        {
            // Read from the manager on every access instead of keeping its own reference.
            get { return storageManager.RelatedManager; }
        }

        public EFileStatus FileStatus
        {
            get { return fileStatus; }
            set
            {
                fileStatus = value;
                txtFileStatus.Text = value.ToString();
            }
        }

        #endregion

        #region States

        private void ChangeState(ETranslationControlState newState, Object parameter)
        {
            // State is written only in OnStateChanged, so with no subscriber the control would
            // keep its old state.
            if (StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs(newState, parameter));
            }
        }

        /// <summary>
        /// Shows the translation passed with the state, and enables what the state allows: the
        /// fields only while adding or editing, Edit and Remove only on a selected item.
        /// </summary>
        private void OnStateChanged(Object sender, StateChangedEventArgs args)
        {
            state = args.NewState;
            bool editing = state == ETranslationControlState.EDITION || state == ETranslationControlState.ADDING;
            // The parameter is the selected list item or null. Anything that is not an
            // ITranslation clears the fields.
            ITranslation translation = args.Parameter as ITranslation;

            txbxMotherPhrase.Text = translation != null ? translation.MotherPhrase.ToText() : string.Empty;
            txbxForeignPhrase.Text = translation != null ? translation.ForeignPhrase.ToText() : string.Empty;
            // Description can be null and gets its own check. The two phrases are read without
            // one.
            txbxContext.Text = translation != null && translation.Description != null ? translation.Description.ToText() : string.Empty;

            txbxMotherPhrase.IsEnabled = editing;
            txbxForeignPhrase.IsEnabled = editing;
            txbxContext.IsEnabled = editing;
            bttnOk.IsEnabled = editing;
            bttnCancel.IsEnabled = editing;
            // The list is locked while editing, so the selection that OK uses as the index to
            // replace cannot move.
            lstTranslations.IsEnabled = !editing;
            bttnAdd.IsEnabled = !editing;
            bttnEdit.IsEnabled = state == ETranslationControlState.ITEM_SELECTED;
            bttnRemove.IsEnabled = state == ETranslationControlState.ITEM_SELECTED;
        }

        private void ShowSelection()
        {
            // Passing the selected item lets OnStateChanged fill the fields with it. With nothing
            // selected, the fields are cleared.
            ChangeState(lstTranslations.SelectedItem != null ? ETranslationControlState.ITEM_SELECTED : ETranslationControlState.INITIAL,
                        lstTranslations.SelectedItem);
        }

        #endregion

        #region Event handlers

        private void LstTranslationsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change of the set while a translation is being edited leaves the fields alone.
            if (state != ETranslationControlState.EDITION && state != ETranslationControlState.ADDING)
            {
                ShowSelection();
            }
        }

        private void BttnAddClick(object sender, RoutedEventArgs e)
        {
            ChangeState(ETranslationControlState.ADDING, null);
        }

        private void BttnEditClick(object sender, RoutedEventArgs e)
        {
            ChangeState(ETranslationControlState.EDITION, lstTranslations.SelectedItem);
        }

        private void BttnRemoveClick(object sender, RoutedEventArgs e)
        {
            // Remove is enabled only in ITEM_SELECTED, so SelectedIndex points at an item here.
            // Afterwards, whatever the list now selects is shown.
            Translations.RemoveAt(lstTranslations.SelectedIndex);
            ShowSelection();
        }

        /// <summary>
        /// Makes the phrases in the set's cultures, so that a drill's typed answer can match them.
        /// A translation with an empty mother or foreign phrase is not taken.
        /// </summary>
        private void BttnOkClick(object sender, RoutedEventArgs e)
        {
            Translation translation = new Translation();
            translation.MotherPhrase = new Phrase(txbxMotherPhrase.Text, false, Translations.GetMotherCulture);
            translation.ForeignPhrase = new Phrase(txbxForeignPhrase.Text, false, Translations.GetForeignCulture);
            translation.Description = new Phrase(txbxContext.Text, false, Translations.GetMotherCulture);
            // Returning without a state change leaves the fields open and enabled for correction.
            // The description is built even from empty text, so a saved translation from here
            // always has a Description object.
            if (translation.MotherPhrase.Count == 0 || translation.ForeignPhrase.Count == 0)
            {
                return;
            }

            if (state == ETranslationControlState.ADDING)
            {
                Translations.Add(translation);
            }
            else
            {
                // In EDITION the selected item is replaced by a new object at its index, not
                // changed in place.
                Translations[lstTranslations.SelectedIndex] = translation;
            }
            ShowSelection();
        }

        private void BttnCancelClick(object sender, RoutedEventArgs e)
        {
            // Drops the typed text by reloading the still-selected item, or clearing the fields if
            // none is selected.
            ShowSelection();
        }

        private void BttnDescriptionClick(object sender, RoutedEventArgs e)
        {
            DescriptionDialog dialog = new DescriptionDialog();
            dialog.Title = "Description";
            dialog.Description = Translations.Description;
            dialog.IsReadOnly = false;
            // The set's description is written back only when the dialog raises
            // DescriptionChanged.
            dialog.DescriptionChanged += delegate { Translations.Description = dialog.Description; };
            dialog.ShowDialog();
        }

        #endregion
    }
}
