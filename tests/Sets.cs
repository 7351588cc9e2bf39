/*
 * Builds the data shared by the tests: a pl-PL mother culture, an en-GB foreign culture, a helper
 * that makes a translation with case-insensitive phrases in those cultures, and a sample set of
 * three words with a description and a one-way direction.
 */
using System.Globalization;
using sytevel.WV.Framework.VocabularyModel;
using sytevel.WV.Framework.VocabularyModel.ImplementationV10;
using sytevel.WV.Framework.VocabularyModel.VocabularyModel.Interfaces;
using Xunit;

// The storage provider keeps its registry in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sytevel.WV.Tests
{
    /// <summary>
    /// Builds sets the way the translation editor does: phrases in the set's own cultures.
    /// </summary>
    internal static class Sets
    {
        /// <summary>
        /// Shared instances that the storage tests compare, by equality, with the cultures read
        /// back from a file.
        /// </summary>
        public static readonly CultureInfo Mother = new CultureInfo("pl-PL");
        public static readonly CultureInfo Foreign = new CultureInfo("en-GB");

        /// <summary>
        /// A null context leaves Description null, which the storage test expects to read back as
        /// null.
        /// </summary>
        public static Translation Make(string mother, string foreign, string context = null)
        {
            Translation translation = new Translation();
            translation.MotherPhrase = new Phrase(mother, false, Mother);
            translation.ForeignPhrase = new Phrase(foreign, false, Foreign);
            if (context != null)
                translation.Description = new Phrase(context, false, Mother);
            return translation;
        }

        public static VocabularySetV10 Sample()
        {
            // The one-way direction and the description are checked again after a save and reopen.
            VocabularySetV10 set = new VocabularySetV10(Mother, Foreign, EDirection.MotherToForeign);
            set.Add(Make("kot", "cat", "zwierze domowe"));
            set.Add(Make("dobry wieczor", "good evening"));
            set.Add(Make("pies", "dog", "szczeka"));
            set.Description = "Animals and greetings";
            return set;
        }
    }
}
