/*
 * Internal concrete word that adds only constructors, defaulting to the current culture and
 * case-insensitive comparison. Phrases create it when splitting a sentence, and the vocabulary
 * reader creates it from Word elements.
 */
namespace sytevel.WV.Framework.VocabularyModel.ImplementationV10
{
    using System;
    using System.Globalization;

    [Serializable]
	internal class Word : AbstractWord
    {
        #region Constructors

        internal Word(string word) : this(word, System.Globalization.CultureInfo.CurrentCulture, false) { }

        internal Word(string word, CultureInfo culture) : this(word, culture, false) { }

        internal Word(string word, bool caseSensitive) : this(word, System.Globalization.CultureInfo.CurrentCulture, caseSensitive) { }

        internal Word(string word, CultureInfo culture, bool caseSensitive) : base(word, culture, caseSensitive) { }
	    #endregion
    }
}
