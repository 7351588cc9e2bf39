/*
 * Checks the vocabulary model's cloning, phrase comparison and XML round trip directly, without
 * the storage provider.
 */
using System.IO;
using System.Text;
using System.Xml;
using sytevel.WV.Framework.VocabularyModel;
using sytevel.WV.Framework.VocabularyModel.ImplementationV10;
using Xunit;

namespace sytevel.WV.Tests
{
    public class VocabularyModelTests
    {
        [Fact]
        public void CloneIsADeepCopyThatStaysEqual()
        {
            ITranslation original = Sets.Make("dobry wieczor", "good evening", "powitanie");

            // Clone must give a deep copy: equal by Equals, but with separate phrase objects.
            ITranslation clone = (ITranslation)original.Clone();

            Assert.True(original.Equals(clone));
            Assert.NotSame(original.MotherPhrase, clone.MotherPhrase);
            Assert.Equal("dobry wieczor", clone.MotherPhrase.ToText());
            Assert.Equal("powitanie", clone.Description.ToText());
            // Index 1 is the second word of 'good evening'. Words keep the foreign culture through
            // the copy.
            Assert.Equal(Sets.Foreign, clone.ForeignPhrase.GetOrderedWords[1].Culture);
        }

        [Fact]
        public void PhrasesCompareWordByWordWithTheirCaseFlag()
        {
            IPhrase phrase = new Phrase("good evening", false, Sets.Foreign);

            // Word order and word count both matter: reversed or shorter phrases are not equal.
            Assert.False(phrase.Equals(new Phrase("evening good", false, Sets.Foreign)));
            Assert.False(phrase.Equals(new Phrase("good", false, Sets.Foreign)));
            // Through Equals(object) as well, a phrase with the case flag false ignores case.
            Assert.True(phrase.Equals((object)new Phrase("Good evening", false, Sets.Foreign)));
            Assert.Equal(0, phrase.CompareTo(new Phrase("GOOD EVENING", false, Sets.Foreign)));
            // With the case flag on, 'Berlin' and 'berlin' do not compare as equal.
            Assert.NotEqual(0, new Phrase("Berlin", true, Sets.Foreign).CompareTo(new Phrase("berlin", true, Sets.Foreign)));
        }

        [Fact]
        public void AnEmptyPhraseIsReadBackEmptyAndLeavesTheNextWordsInTheirPhrases()
        {
            VocabularySetV10 set = new VocabularySetV10(Sets.Mother, Sets.Foreign);
            // An empty mother phrase comes first, so reading must not pull the following words
            // into it.
            set.Add(Sets.Make("", "cat"));
            set.Add(Sets.Make("pies", "dog", "szczeka"));
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml))
                set.WriteXml(writer);

            VocabularySetV10 read = new VocabularySetV10();
            using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString())))
            {
                // ReadXml is handed the reader positioned on the root element, past the XML
                // declaration.
                reader.MoveToContent();
                read.ReadXml(reader);
            }

            // The empty phrase reads back with no words.
            Assert.Empty(read[0].MotherPhrase);
            Assert.Equal("cat", read[0].ForeignPhrase.ToText());
            Assert.Equal("dog", read[1].ForeignPhrase.ToText());
            Assert.Equal("szczeka", read[1].Description.ToText());
        }
    }
}
