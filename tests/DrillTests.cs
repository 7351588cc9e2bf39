/*
 * Drives TestManager through its question enumerator and checks which questions come back, how
 * misses are kept and the resulting summary. Every configuration here turns randomizing off, and
 * the asserted question order is the set's order. Answer advances the enumerator, checks which
 * phrase is asked and returns the result of Check.
 */
using System.Collections.Generic;
using System.Globalization;
using sytevel.WV.Framework.Testing;
using sytevel.WV.Framework.Testing.Default;
using sytevel.WV.Framework.VocabularyModel;
using sytevel.WV.Framework.VocabularyModel.ImplementationV10;
using Xunit;

namespace sytevel.WV.Tests
{
    public class DrillTests
    {
        private static VocabularySetV10 TwoWords()
        {
            VocabularySetV10 set = new VocabularySetV10(Sets.Mother, Sets.Foreign);
            set.Add(Sets.Make("kot", "cat"));
            set.Add(Sets.Make("pies", "dog"));
            return set;
        }

        /// <summary>
        /// Moves to the next question, checks that it asks the expected phrase and answers it.
        /// </summary>
        private static bool Answer(IEnumerator<ITestQuestion> drill, string asked, string answer)
        {
            Assert.True(drill.MoveNext());
            Assert.Equal(asked, drill.Current.Question.ToText());
            return drill.Current.Check(answer);
        }

        [Fact]
        public void TeachingDropsAQuestionAfterItsRunAndKeepsOneCopyOfAMiss()
        {
            VocabularySetV10 set = TwoWords();
            // Teaching mode needing two correct answers in a row, with misses separated and a
            // failure count of 10.
            TestManager manager = new TestManager(set,
                new TestConfiguration(ETestDirection.MotherToForeign, false, 2, true, 10, false));
            IEnumerator<ITestQuestion> drill = manager.GetEnumerator();

            // The first miss puts a copy of the translation in DifficultVocabulary: equal to the
            // set's item, but a separate object.
            Assert.False(Answer(drill, "kot", "dog"));
            Assert.Single(manager.DifficultVocabulary);
            Assert.NotSame(set[0], manager.DifficultVocabulary[0]);
            Assert.True(set[0].Equals(manager.DifficultVocabulary[0]));

            Assert.True(Answer(drill, "pies", "dog"));
            Assert.True(Answer(drill, "kot", "cat"));
            Assert.True(Answer(drill, "pies", "dog"));
            // Two in a row: "pies" leaves at the next move; a miss resets the run of "kot".
            Assert.Equal(1, manager.QuestionsLeft);
            Assert.False(Answer(drill, "kot", "kat"));
            // A second miss on the same word adds no second copy.
            Assert.Single(manager.DifficultVocabulary);
            Assert.True(Answer(drill, "kot", "cat"));
            Assert.True(Answer(drill, "kot", "cat"));
            // Both words have finished their runs, so the enumerator ends.
            Assert.False(drill.MoveNext());

            // Seven answers, two of them misses: 5 of 7 is 71.4, reported as 71.
            Assert.Equal(7, manager.TestSummary.Total);
            Assert.Equal(5, manager.TestSummary.Passed);
            Assert.Equal(2, manager.TestSummary.Failed);
            Assert.Equal(71, manager.TestSummary.Rate);
        }

        [Fact]
        public void TestModeDropsAQuestionAtItsFirstMiss()
        {
            // Test mode with one success needed: each word is asked once, whatever the answer.
            TestManager manager = new TestManager(TwoWords(),
                new TestConfiguration(ETestDirection.ForeignToMother, false, 1, false, 1, true));
            IEnumerator<ITestQuestion> drill = manager.GetEnumerator();

            // 'cat' is asked and 'pies' is wrong, yet the word is not asked again.
            Assert.False(Answer(drill, "cat", "pies"));
            Assert.True(Answer(drill, "dog", "pies"));
            Assert.False(drill.MoveNext());
            Assert.Equal(0, manager.QuestionsLeft);
            // One right answer of two gives 50.
            Assert.Equal(50, manager.TestSummary.Rate);
            // With separation of misses off, no difficult list exists, even after a miss.
            Assert.Null(manager.DifficultVocabulary);
        }

        [Fact]
        public void AnswersMatchRegardlessOfCaseAndSpacesButNotAcrossCultures()
        {
            VocabularySetV10 set = new VocabularySetV10(Sets.Mother, Sets.Foreign);
            set.Add(Sets.Make("dobry wieczor", "good evening"));
            Translation otherCulture = Sets.Make("kot", "cat");
            otherCulture.ForeignPhrase = new Phrase("cat", false, new CultureInfo("en-US"));
            set.Add(otherCulture);
            Translation caseSensitive = Sets.Make("Berlin", "Berlin");
            caseSensitive.ForeignPhrase = new Phrase("Berlin", true, Sets.Foreign);
            set.Add(caseSensitive);
            // Two managers over the same set, each with its own enumerator and position.
            IEnumerator<ITestQuestion> toForeign = new TestManager(set,
                new TestConfiguration(ETestDirection.MotherToForeign, false, 5, false, 1, false)).GetEnumerator();
            IEnumerator<ITestQuestion> toMother = new TestManager(set,
                new TestConfiguration(ETestDirection.ForeignToMother, false, 5, false, 1, false)).GetEnumerator();

            // Case and surrounding or repeated spaces are ignored when the phrase's case flag is
            // false.
            Assert.True(Answer(toForeign, "dobry wieczor", "  GOOD   Evening "));
            // The expected 'cat' is in en-US, so an answer checked in the set's en-GB does not
            // match it.
            Assert.False(Answer(toForeign, "kot", "cat"));
            // A phrase built with the case flag true needs the exact case.
            Assert.False(Answer(toForeign, "Berlin", "berlin"));
            Assert.True(Answer(toMother, "good evening", "Dobry Wieczor"));
            Assert.False(Answer(toMother, "cat", "good evening"));
        }

        [Fact]
        public void AQuestionWithoutADrillChecksInItsAnswersCulture()
        {
            // Built directly, with no drill around it, the question checks in the culture of its
            // expected phrase, so 'Cat' matches en-GB 'cat'.
            TestQuestion question = new TestQuestion(Sets.Make("kot", "cat"), ETestDirection.MotherToForeign);

            Assert.True(question.Check("Cat"));
            Assert.False(question.Check("dog"));
        }
    }
}
