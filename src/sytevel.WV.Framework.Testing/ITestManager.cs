/*
 * Contract for a running test. Enumerating it yields questions, and it exposes the tested and
 * difficult vocabulary, the configuration, the question and answer cultures, progress counts and
 * the answer summary. Questions reach back to it through their Parent to record results.
 */
using System.Collections.Generic;
using System.Globalization;
using sytevel.WV.Framework.VocabularyModel;

namespace sytevel.WV.Framework.Testing
{
    public interface ITestManager : IEnumerable<ITestQuestion>
    {
        CultureInfo QuestionCulture
        {
            get;
        }

        CultureInfo AnswerCulture
        {
            get;
        }

        ITestSummary TestSummary
        {
            get;
        }

        int QuestionsLeft
        {
            get;
        }

        int NumberOfQuestions
        {
            get;
        }

        int QuestionNumber(ITestQuestion question);

        IVocabularySet Vocabulary
        {
            get;
        }

        IVocabularySet DifficultVocabulary
        {
            get;
        }

        ITestConfiguration Configuration
        {
            get;
        }
    }
}
