/*
 * Results of a test. It holds Total, Passed and Failed counters, which TestQuestion.Check raises,
 * keeping Total equal to Passed plus Failed as long as only Check changes them. It also holds a
 * per-question stats dictionary that forwards to an inner Dictionary. Reading the indexer for an
 * unknown question adds a fresh entry instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace sytevel.WV.Framework.Testing
{
    public class TestSummary : ITestSummary
    {
        /// <summary>
        /// Key equality comes from the question type; for TestQuestion that is the translation.
        /// </summary>
        private Dictionary<ITestQuestion, ITestQuestionStats> questionStatistics = new Dictionary<ITestQuestion, ITestQuestionStats>();

        #region ITestSummary Members

        private int total;
        /// <summary>
        /// The setter is public so that TestQuestion.Check can raise the counter.
        /// </summary>
        public int Total
        {
            get { return total; }
            set { total = value; }
        }

        private int failed;
        public int Failed
        {
            get { return failed; }
            set { failed = value; }
        }

        private int passed;
        public int Passed
        {
            get { return passed; }
            set { passed = value; }
        }


        public double Rate
        {
            // Integer percentage: 7 passed of 9 gives 700 / 9 = 77, and an empty test gives 0.
            get { return Total != 0 ? Passed * 100 / Total : 0; }
        }

        #endregion

        #region IDictionary<ITestQuestion,ITestQuestionStats> Members

        public void Add(ITestQuestion key, ITestQuestionStats value)
        {
            // Throws like Dictionary.Add when the key is already present; use the indexer to
            // replace an entry.
            questionStatistics.Add(key, value);
        }

        public bool ContainsKey(ITestQuestion key)
        {
            return questionStatistics.ContainsKey(key);
        }

        public ICollection<ITestQuestion> Keys
        {
            get { return questionStatistics.Keys; }
        }

        public bool Remove(ITestQuestion key)
        {
            return questionStatistics.Remove(key);
        }

        public bool TryGetValue(ITestQuestion key, out ITestQuestionStats value)
        {
            return questionStatistics.TryGetValue(key, out value);
        }

        public ICollection<ITestQuestionStats> Values
        {
            get { return questionStatistics.Values; }
        }

        public ITestQuestionStats this[ITestQuestion key]
        {
            // Unlike Dictionary, a missing key yields a new zeroed TestQuestionStats that is also
            // stored, so a read can change Count.
            get {
                ITestQuestionStats value;
                if (TryGetValue(key, out value))
                    return value;
                value = new TestQuestionStats();
                Add(key, value);
                return value;
            }
            set {
                // Inserts or replaces, so a missing key never throws.
                if (ContainsKey(key))
                    questionStatistics[key] = value;
                else
                    Add(key, value);
            }
        }

        #endregion

        #region ICollection<KeyValuePair<ITestQuestion,ITestQuestionStats>> Members

        public void Add(KeyValuePair<ITestQuestion, ITestQuestionStats> item)
        {
            questionStatistics.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            questionStatistics.Clear();
        }

        public bool Contains(KeyValuePair<ITestQuestion, ITestQuestionStats> item)
        {
            // Dictionary implements the pair-based members explicitly, hence the cast.
            return ((ICollection<KeyValuePair<ITestQuestion, ITestQuestionStats>>)questionStatistics).Contains(item);
        }

        public void CopyTo(KeyValuePair<ITestQuestion, ITestQuestionStats>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<ITestQuestion, ITestQuestionStats>>)questionStatistics).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return questionStatistics.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<ITestQuestion, ITestQuestionStats> item)
        {
            return ((ICollection<KeyValuePair<ITestQuestion, ITestQuestionStats>>)questionStatistics).Remove(item);
        }

        #endregion

        #region IEnumerable<KeyValuePair<ITestQuestion,ITestQuestionStats>> Members

        public IEnumerator<KeyValuePair<ITestQuestion, ITestQuestionStats>> GetEnumerator()
        {
            return questionStatistics.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return questionStatistics.GetEnumerator();
        }

        #endregion
    }
}
