/*
 * Describes a word by its text, culture and case flag, plus a settable position that orders it
 * inside a phrase; words can be compared with other words.
 */
namespace sytevel.WV.Framework.VocabularyModel {
    using System;
    using System.Globalization;

	public interface IWord : IEquatable<IWord>
    {
        string Value
        {
            get;
        }
        uint Order
        {
            get;
            set;
        }
        CultureInfo Culture
        {
            get;
        }

        bool CaseSensitive
        {
            get;
        }        
    }
}
