/*
 * Internal concrete phrase that adds only constructors; the parameterless one gives an empty
 * phrase, which ReadXml fills word by word.
 */
namespace sytevel.WV.Framework.VocabularyModel.ImplementationV10 
{
    using System;
using System.Globalization;

    [Serializable]
	internal class Phrase : AbstractPhrase
    {
        #region Constructors
        public Phrase(string sentence) : this(sentence, false, System.Globalization.CultureInfo.CurrentCulture) { }

        public Phrase(string sentence, bool caseSensitivity, CultureInfo culture) : base(sentence, caseSensitivity, culture) { }

        public Phrase() : base() { }
	    #endregion
    }
}
