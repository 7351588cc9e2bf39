/*
 * Plain mutable counters for one question, changed by TestQuestion.Check, with a derived
 * percentage.
 */
namespace sytevel.WV.Framework.Testing
{
    public class TestQuestionStats : ITestQuestionStats
    {
        #region ITestQuestionStats Members

        private int succeedingCorrectAnswers;
        public int SucceedingCorrectAnswers
        {
            get { return succeedingCorrectAnswers; }
            set { succeedingCorrectAnswers = value; }
        }

        private int incorrectAnswers;
        public int IncorrectAnswers
        {
            get { return incorrectAnswers; }
            set { incorrectAnswers = value; }
        }

        private int correctAnswers;
        public int CorrectAnswers
        {
            get { return correctAnswers; }
            set { correctAnswers = value; }
        }

        public double Rate
        {
            // The percentage is computed as an integer before conversion to double: 2 correct and
            // 1 incorrect give 200 / 3 = 66, not 66.67. No answers give 0 instead of dividing by
            // zero.
            get { return (CorrectAnswers + IncorrectAnswers) == 0 ? 0 : CorrectAnswers * 100 / (CorrectAnswers + IncorrectAnswers); }
        }
        #endregion
    }
}
