/*
 * Describes a store that writes a vocabulary set to a location, reports whether its current
 * contents are saved, and is disposed to release what it holds.
 */
using System;
using sytevel.WV.Framework.VocabularyModel;

namespace sytevel.WV.Framework.Storage.Interfaces {

    #region IStorageManager

    public interface IStorageManager : IDisposable {

        #region Equality

        bool Equals(object obj);
        int GetHashCode();

        #endregion

        #region Properties

        bool IsSaved { get; }

        IVocabularySet RelatedManager { get; set; }

        event EventHandler SavedStatusChanged;

        #endregion

        #region Methods

        void SaveManager();
        /// <summary>
        /// The location is typed as object; the shown implementation accepts only a string path.
        /// </summary>
        void SaveManagerAs(object location);

        object Location { get; }

        #endregion
    }

    #endregion
}
