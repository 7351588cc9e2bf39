/*
 * Holds one word with its culture, a case-sensitivity flag and a settable position; only the
 * position can change after construction. Two words are equal only when their cultures match.
 * Their text is then compared with case ignored only when neither word is case-sensitive.
 */
namespace sytevel.WV.Framework.VocabularyModel 
{
    using System;
    using System.Globalization;

    [Serializable]
    public abstract class AbstractWord : IWord
    {
        #region Fields

        private CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        private string value = String.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// The shorter constructors fall back to the current culture and to case-insensitive
        /// comparison.
        /// </summary>
        public AbstractWord(string word) : this(word, false) { }

        public AbstractWord(string word, CultureInfo culture) : this(word, culture, false) { }

        public AbstractWord(string word, bool caseSensitive) : this(word, System.Globalization.CultureInfo.CurrentCulture, caseSensitive) { }

        public AbstractWord(string word, CultureInfo culture, bool caseSensitive)
        {
            // Only the first space-separated token is kept, so " big dog " becomes "big". A null
            // word throws when it is trimmed.
            this.value = word.Trim().Split(new char[1] { ' ' })[0].Trim();
            this.culture = culture;
            this.isCaseSensitive = caseSensitive;
        }

        #endregion

        #region IWord Members

        public virtual string Value
        {
            get { return value; }
        }

        /// <summary>
        /// Set once by the constructor; Equals reads it through CaseSensitive.
        /// </summary>
        private bool isCaseSensitive;
        /// <summary>
        /// Position within a phrase, which phrases sort and renumber by. It plays no part in
        /// Equals.
        /// </summary>
        private uint order;

        public virtual uint Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }

        public virtual CultureInfo Culture
        {
            get { return culture; }
        }

        #endregion

        #region IEquatable<IWord> Members

        public virtual bool Equals(IWord other)
        {
            if (!this.Culture.Equals(other.Culture))
            {
                return false;
            }
            
            // One case-sensitive side is enough to compare exactly, so "Dog" and "dog" are equal
            // only when both flags are false.
            bool ignoreCase = !this.CaseSensitive && !other.CaseSensitive;

            return String.Compare(value, other.Value, ignoreCase, this.culture) == 0;
        }
        #endregion



        #region IWord Members


        public virtual bool CaseSensitive
        {
            get { return isCaseSensitive; }
        }
        #endregion
    }
}
