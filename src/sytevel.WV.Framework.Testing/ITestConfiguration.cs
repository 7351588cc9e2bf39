/*
 * Settings read while a test runs: the asking direction, random or in-order selection, the streak
 * of correct answers that retires a question, failure separation, and test mode, where a wrong
 * answer retires a question.
 */
namespace sytevel.WV.Framework.Testing
{
    public interface ITestConfiguration
    {
        ETestDirection Direction
        {
            get;
        }

        bool Randomize
        {
            get;
        }

        int TriesToSuccess
        {
            get;
        }

        bool IsFailuresSeparationEnabled
        {
            get;
        }

        int SeparationFailuresCount
        {
            get;
        }

        bool IsInTestMode
        {
            get;
        }
    }
}
