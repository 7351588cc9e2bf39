/*
 * Per-question counters kept in the test summary, plus a success rate. SucceedingCorrectAnswers is
 * the current streak and is reset to zero on a wrong answer.
 */
namespace sytevel.WV.Framework.Testing
{
    public interface ITestQuestionStats
    {
        int SucceedingCorrectAnswers
        {
            get;
            set;
        }

        int IncorrectAnswers
        {
            get;
            set;
        }

        int CorrectAnswers
        {
            get;
            set;
        }

        double Rate
        {
            get;
        }
    }
}
