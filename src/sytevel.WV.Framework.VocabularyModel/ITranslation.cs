/*
 * Pairs a foreign phrase with a mother-language phrase and an optional describing phrase. All
 * three are settable, and translations can be compared and cloned.
 */
namespace sytevel.WV.Framework.VocabularyModel 
{
    using System;
    public interface ITranslation : IEquatable<ITranslation>, ICloneable
    {
        IPhrase ForeignPhrase
        {
            get;
            set;
        }
        IPhrase MotherPhrase
        {
            get;
            set;
        }

        IPhrase Description
        {
            get;
            set;
        }
    }
}
