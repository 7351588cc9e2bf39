/*
 * Defines a phrase as an editable, comparable collection of words that can be read in order,
 * joined into text and checked for mixed cultures or case flags.
 */
namespace sytevel.WV.Framework.VocabularyModel 
{
    using System;
    using System.Collections.Generic;


    public interface IPhrase : IEquatable<IPhrase>, ICollection<IWord>, IComparable
    {
        List<IWord> GetOrderedWords
        {
            get;
        }
        string ToText();
        bool HasVariousCultures
        {
            get;
        }
        bool HasVariousCaseSensitivity
        {
            get;
        }
    }
}
