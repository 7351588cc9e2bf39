/*
 * Stores the three phrases of a translation and bases equality and hashing on the mother and
 * foreign phrases only; cloning is left to subclasses.
 */
namespace sytevel.WV.Framework.VocabularyModel.ImplementationV10
{
    using System;

    [Serializable]
    public abstract class AbstractTranslation : ITranslation
    {
        /// <summary>
        /// No constructor sets these fields, so all three phrases start null until assigned.
        /// </summary>
        IPhrase foreignPhrase;
        IPhrase motherPhrase;
        IPhrase description;
        #region ITranslation Members

        public virtual IPhrase ForeignPhrase
        {
            get { return foreignPhrase; }
            set { foreignPhrase = value; }
        }

        public virtual IPhrase MotherPhrase
        {
            get { return motherPhrase; }
            set { motherPhrase = value; }
        }

        public virtual IPhrase Description
        {
            get { return description; }
            set { description = value; }
        }

        public abstract object Clone();
        #endregion

        #region IEquatable<ITranslation> Members

        public virtual bool Equals(ITranslation other)
        {
            if (other == null)
            {
                return false;
            }

            // The description is left out, so two translations that differ only in it are equal.
            // List lookups such as Contains or IndexOf on a vocabulary set then treat them as the
            // same entry.
            return motherPhrase.Equals(other.MotherPhrase) && foreignPhrase.Equals(other.ForeignPhrase);
        }

        public override bool Equals(object obj)
        {
            ITranslation translation = obj as ITranslation;

            if (translation != null)
            {
                return this.Equals(translation);
            }

            // Anything that is not a translation falls back to reference equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// Follows Equals: the two phrases, not the Description.
        /// </summary>
        public override int GetHashCode()
        {
            // With AbstractPhrase hashes, which are word counts, phrases of 2 and 3 words give 2 ^
            // 3 = 1.
            return motherPhrase.GetHashCode() ^ foreignPhrase.GetHashCode();
        }
        #endregion

        
    }
}
