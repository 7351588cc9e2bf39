/*
 * Results of a whole test: overall totals and rate, and, as a dictionary, the counters for each
 * question keyed by that question.
 */
using System.Collections.Generic;

namespace sytevel.WV.Framework.Testing
{
    public interface ITestSummary : IDictionary<ITestQuestion, ITestQuestionStats>
    {
        int Total
        {
            get;
        }

        int Failed
        {
            get;
        }

        int Passed
        {
            get;
        }

        double Rate
        {
            get;
        }
    }
}
