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

            ITranslation clone = (ITranslation)original.Clone();

            Assert.True(original.Equals(clone));
            Assert.NotSame(original.MotherPhrase, clone.MotherPhrase);
            Assert.Equal("dobry wieczor", clone.MotherPhrase.ToText());
            Assert.Equal("powitanie", clone.Description.ToText());
            Assert.Equal(Sets.Foreign, clone.ForeignPhrase.GetOrderedWords[1].Culture);
        }

        [Fact]
        public void PhrasesDifferingInWordOrderOrLengthAreNotEqual()
        {
            IPhrase phrase = new Phrase("good evening", false, Sets.Foreign);

            Assert.False(phrase.Equals(new Phrase("evening good", false, Sets.Foreign)));
            Assert.False(phrase.Equals(new Phrase("good", false, Sets.Foreign)));
        }
    }
}
