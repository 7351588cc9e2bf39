/*
 * Concrete question that judges a typed answer against the expected phrase and records the
 * outcome. With a parent whose summary is a TestSummary, Check updates the overall and
 * per-question counters. It retires the question from the parent's shared enumerator after enough
 * consecutive correct answers, or in test mode after a wrong one, and copies failed translations
 * into the difficult set. Equality and hashing go by translation, so the separate question objects
 * built by the enumerator share one summary entry.
 */
using System;
using sytevel.WV.Framework.VocabularyModel.ImplementationV10;
using sytevel.WV.Framework.VocabularyModel;
using System.Globalization;

namespace sytevel.WV.Framework.Testing
{
    public class TestQuestion : AbstractTestQuestion
    {
        /// <summary>
        /// Wraps the user's text as a phrase so it can be compared with the expected answer.
        /// </summary>
        private class AnswerPhrase : AbstractPhrase
        {
            public AnswerPhrase(string sentence, CultureInfo culture):base(sentence, false, culture)
            {
                
            }
        }

        public TestQuestion(ITranslation translation, ETestDirection direction) : base(translation, direction)
        {

        }

        public TestQuestion(ITranslation translation, ETestDirection direction, ITestManager parent) : this(translation, direction)
        {
            this.parent = parent;
        }

        public override bool Check(string userAnswer)
        {
            // A question built without a parent reads the answer in the culture of its expected
            // answer's first word.
            CultureInfo answerCulture = parent != null ? parent.AnswerCulture
                : Answer.Count > 0 ? Answer.GetOrderedWords[0].Culture : CultureInfo.CurrentCulture;
            IPhrase submittedAnswer = new AnswerPhrase(userAnswer, answerCulture);
            // Phrase equality decides the result; the statistics below do not change it.
            bool result = Answer.Equals(submittedAnswer);

            if (parent != null && parent.TestSummary != null)
            {

                // Statistics are kept only with the concrete TestSummary, whose counters are
                // settable.
                TestSummary summary = parent.TestSummary as TestSummary;
                if (summary != null)
                {
                    summary.Total++;
                    if (result)
                    {
                        summary.Passed++;
                        // The indexer creates an empty stats entry the first time a question is
                        // used.
                        summary[this].SucceedingCorrectAnswers++;
                        summary[this].CorrectAnswers++;

                        // Exact equality: with TriesToSuccess 2, two right answers in a row retire
                        // the question at the second. A wrong answer in between resets the streak.
                        if (parent.Configuration.TriesToSuccess == summary[this].SucceedingCorrectAnswers)
                        {
                            // ExcludeCurrent acts on the enumerator's current slot, so Check must
                            // be called on the question most recently read from Current.
                            TestEnumerator enumerator = parent.GetEnumerator() as TestEnumerator;
                            enumerator.ExcludeCurrent();
                        }
                    }
                    else
                    {
                        summary.Failed++;
                        summary[this].SucceedingCorrectAnswers = 0;
                        summary[this].IncorrectAnswers++;
                        
                        if (parent.Configuration.IsFailuresSeparationEnabled)
                        {
                            // A clone is stored, and the Contains check skips translations the set
                            // already reports it holds.
                            ITranslation translationClone = base.Translation.Clone() as ITranslation;
                            if (translationClone != null && !parent.DifficultVocabulary.Contains(translationClone))
                                parent.DifficultVocabulary.Add(translationClone);
                        }

                        // In test mode a single wrong answer retires the question.
                        if (parent.Configuration.IsInTestMode)
                        {
                            TestEnumerator enumerator = parent.GetEnumerator() as TestEnumerator;
                            enumerator.ExcludeCurrent();
                        }
                    }
                }
            }
            
            return result;
        }

        public override int GetHashCode()
        {
            // Matches Equals, so questions with equal translations land in the same dictionary
            // slot.
            return base.Translation.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            TestQuestion question = obj as TestQuestion;
            if (question == null)
                return false;
            return base.Translation.Equals(question.Translation);
        }

        public override string ToString()
        {
            return string.Format("Question: {0}; Answer: {1}", Question.ToText(), Answer.ToText());
        }
    }
}
