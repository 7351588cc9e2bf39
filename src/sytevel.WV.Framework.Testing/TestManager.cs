/*
 * Concrete test over a vocabulary set, holding one summary and one lazily created enumerator.
 * Every GetEnumerator call returns that same enumerator, which lets a question's Check retire the
 * question the caller is currently enumerating.
 */
using System;
using System.Collections.Generic;
using sytevel.WV.Framework.VocabularyModel;

namespace sytevel.WV.Framework.Testing
{
    public class TestManager : AbstractTest
    {
        TestEnumerator enumerator = null;
        TestSummary summary = new TestSummary();

        public TestManager(IVocabularySet manager, ITestConfiguration config) : base(manager, config)
        {
            
        }

        public override ITestSummary TestSummary
        {
            get { return summary; }
        }

        public override IEnumerator<ITestQuestion> GetEnumerator()
        {
            // Created on first use and then reused.
            if (enumerator == null)
                enumerator = new TestEnumerator(this);
            return enumerator;
        }

        public override int NumberOfQuestions
        {
            get { return manager.Count; }
        }

        public override int QuestionNumber(ITestQuestion question)
        {
            // One-based position of the question's translation in the vocabulary.
            return manager.IndexOf(question.Translation) + 1;
        }

        public override int QuestionsLeft
        {
            // May create the enumerator, whose count starts at NumberOfQuestions.
            get { return (GetEnumerator() as TestEnumerator).QuestionsLeft; }
        }
    }
}
