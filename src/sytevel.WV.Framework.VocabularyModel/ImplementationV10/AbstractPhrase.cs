/*
 * Keeps a phrase as a list of words that each carry their own Order. The list is built by
 * splitting a sentence on spaces and is re-sorted by Order whenever the words are read in order.
 * Text output, equality, comparison and the mixed-culture checks all go through that sorted view,
 * so they see words by position rather than by insertion. Adding a word shifts the positions of
 * the words at or after its Order. The sort comparer throws when two unequal words share one
 * position.
 */
namespace sytevel.WV.Framework.VocabularyModel.ImplementationV10 
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Globalization;
    using Common;

    [Serializable]
    public abstract class AbstractPhrase : IPhrase
    {
        /// <summary>
        /// Both the sentence splitter and ToText use this single space; any other whitespace stays
        /// inside a word.
        /// </summary>
        public const char WORD_SEPARATOR = ' ';

        private List<IWord> words;
        /// <summary>
        /// The phrase-level culture and case flag are handed only to words built from a sentence.
        /// Words added later keep their own settings.
        /// </summary>
        private CultureInfo culture;
        private bool caseSensitivity;
        private int currentPosition;

        /// <summary>
        /// Defaults to case-insensitive words in the current culture.
        /// </summary>
        public AbstractPhrase(string sentence) : this(sentence, false, System.Globalization.CultureInfo.CurrentCulture)
        {
        }

        public AbstractPhrase(string sentence, bool caseSensitivity, CultureInfo culture) : this()
        {
            this.caseSensitivity = caseSensitivity;
            this.culture = culture;

            words = StringToOrderedWords(sentence, this.culture, this.caseSensitivity);
        }

        /// <summary>
        /// Starts empty; the sentence constructors chain here first and then replace the list.
        /// </summary>
        public AbstractPhrase()
        {
            words = new List<IWord>();
        }
        #region IPhrase Members

        public virtual List<IWord> GetOrderedWords
        {
            get
            {
                if (words != null)
                {
                    // Sorts the internal list in place and returns that same list, so a caller's
                    // changes to it alter the phrase. The comparer throws if two unequal words
                    // share an Order.
                    words.Sort(new WordOrderComparer());
                }
                
                return words;
            }
        }

        public virtual string ToText()
        {
            StringBuilder phrase = new StringBuilder();
            foreach (IWord word in GetOrderedWords)
            {
                phrase.Append(word.Value);
                phrase.Append(WORD_SEPARATOR);
            }
            // Trim drops the separator after the last word, so words "a" and "b" give "a b" and an
            // empty phrase gives "".
            return phrase.ToString().Trim();
        }

        #endregion

        #region IEquatable<IPhrase> Members

        public virtual bool Equals(IPhrase other)
        {
            // Counts are compared first so the loop can index both ordered lists without running
            // past the shorter one.
            if (other == null || words.Count != other.GetOrderedWords.Count)
            {
                return false;
            }

            for (int i = 0; i < words.Count; i++)
            {
                // Each position must hold words with the same culture and text; the Order values
                // themselves are not compared.
                if (!GetOrderedWords[i].Equals(other.GetOrderedWords[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            IPhrase phrase = obj as IPhrase;
            // Anything that is not an IPhrase arrives as null and yields false.
            return Equals(phrase);
        }

        public override int GetHashCode()
        {
            // Equal phrases have the same number of words; the words themselves compare by culture
            // and case flag, which a hash of their text could not follow.
            return words.Count;
        }

        public override string ToString()
        {
            return ToText();
        }

        #endregion

        #region ICollection<IWord> Members

        /// <summary>
        /// Makes room at item.Order. With orders 0, 1, 2, adding a word with Order 1 moves the old
        /// 1 and 2 to 2 and 3, so the new word sits alone at 1. An Order past the end shifts
        /// nothing.
        /// </summary>
        public virtual void Add(IWord item)
        {
            foreach (IWord aWord in words)
            {
                if (aWord.Order >= item.Order)
                {
                    aWord.Order++;
                }
            }

            // Appended at the end of the list; its real place comes from its Order at the next
            // sort.
            words.Add(item);
        }

        public virtual void Clear()
        {
            words.Clear();
        }

        /// <summary>
        /// Matches by word equality, so any word with the same text, culture and flag is found,
        /// whatever its position.
        /// </summary>
        public virtual bool Contains(IWord item)
        {
            return words.Contains(item);
        }

        public virtual void CopyTo(IWord[] array, int arrayIndex)
        {
            words.CopyTo(array, arrayIndex);
        }

        public virtual int Count
        {
            get { return words.Count; }
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The remaining words keep their Orders, so positions can have gaps; sorting still works
        /// with gaps.
        /// </summary>
        public virtual bool Remove(IWord item)
        {
            return words.Remove(item);
        }

        #endregion

        #region IEnumerable<IWord> Members

        public virtual IEnumerator<IWord> GetEnumerator()
        {
            return new ListEnumerator<IWord>(words);
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new ListEnumerator<IWord>(words);
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Converts a phrase form string to sorted words (only by adding order).
        /// </summary>
        /// <param name="sentence"></param>
        /// <param name="culture"></param>
        /// <param name="caseSensitive"></param>
        /// <returns></returns>
        public static List<IWord> StringToOrderedWords(string sentence, CultureInfo culture, bool caseSensitive)
        {
            List<IWord> words = new List<IWord>();
            uint ord = 0;
            IWord word = null;

            string trimedSentence = sentence.Trim();

            // Runs of spaces produce empty pieces, which are skipped without using up a number. So
            // "  the  red cat" gives the 0, red 1, cat 2.
            foreach (string wordString in trimedSentence.Split(new char[] { WORD_SEPARATOR }))
            {
                if (!wordString.Equals(String.Empty))
                {
                    // Each piece has no spaces, so the Word constructor keeps it whole.
                    word = new Word(wordString, culture, caseSensitive);
                    word.Order = ord++;
                    words.Add(word);
                }
            }

            return words;
        }
        #endregion

        #region Inner classes & structs

        private class WordOrderComparer : Comparer<IWord>
        {
            public override int Compare(IWord x, IWord y)
            {
                // The unsigned difference wraps when x comes first: 1 − 2 wraps, and the cast back
                // to int turns it into −1, so small Orders sort ascending.
                int result = (int)(x.Order - y.Order);
                // A tie between equal words is allowed and simply compares as 0.
                if (result == 0 && !x.Equals(y))
                {
                    throw new InvalidOperationException("Two words cannot occupy the same position in a sentence.");
                }
                return result;
            }
        }
        #endregion

        #region IProperties
        public virtual bool HasVariousCultures
        {
            get 
            {
                // Each word is compared with the one before it, and the first change returns true.
                // An empty or one-word phrase gives false.
                CultureInfo firstCulture = null;
                foreach (IWord word in GetOrderedWords)
                {
                    if (firstCulture != null && !firstCulture.Equals(word.Culture))
                    {
                        return true;
                    }
                    firstCulture = word.Culture;
                }

                return false;
            }
        }

        public virtual bool HasVariousCaseSensitivity
        {
            get
            {
                // Nullable so that the first word sets the reference value; the walk is the same
                // as in HasVariousCultures.
                bool? firstValue = null;
                foreach (IWord word in GetOrderedWords) 
                {
                    if (firstValue != null && !firstValue.Equals(word.CaseSensitive))
                    {
                        return true;
                    }
                    firstValue = word.CaseSensitive;
                }

                return false;
            }
        }
        #endregion

        #region IComparable Members

        public virtual int CompareTo(object obj)
        {
            IPhrase phrase = obj as IPhrase;
            if (phrase != null)
            {
                int result = 0;

                // Runs to the longer length; the checks below end the loop as soon as one phrase
                // runs out.
                for (int i = 0; i < phrase.Count || i < this.Count; i++)
                {
                    // When all shared words match, the longer phrase comes first. "a b" against
                    // "a" returns −1 at index 1, and "a" against "a b" returns +1.
                    if (i == phrase.Count && i < this.Count)
                    {
                        return -1;
                    }
                    else if (i < phrase.Count && i == this.Count)
                    {
                        return +1;
                    }

                    // Uses this phrase's word for the case flag and culture. The argument's
                    // settings do not affect the result. String.Compare takes ignore-case, the
                    // opposite of the flag.
                    result = String.Compare( this.GetOrderedWords[i].Value, phrase.GetOrderedWords[i].Value, !GetOrderedWords[i].CaseSensitive, GetOrderedWords[i].Culture);

                    // The first differing word decides the result.
                    if (result != 0)
                    {
                        break;
                    }
                }

                return result;
            }

            // A null or non-phrase argument compares as equal.
            return 0;
        }
        #endregion
    }
}
