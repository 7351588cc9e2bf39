/*
 * Walks the translations of a test manager's vocabulary, either in order with wrap-around or at
 * random, and yields a new TestQuestion for the translation at the current slot. It keeps a list
 * of vocabulary indexes still in play. ExcludeCurrent only marks an index and lowers the count;
 * the next MoveNext removes it, so Current stays valid while the answer is processed. Enumeration
 * ends only once the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using sytevel.WV.Framework.VocabularyModel;

namespace sytevel.WV.Framework.Testing
{
    internal class TestEnumerator : IEnumerator<ITestQuestion>
    {
        private ITestManager testManager;
        /// <summary>
        /// Indexes into the vocabulary still in play. currentPosition indexes this list, not the
        /// vocabulary.
        /// </summary>
        private List<int> availablePositions;

        private int currentPosition = -1;
        /// <summary>
        /// Vocabulary index waiting to be removed at the next MoveNext.
        /// </summary>
        private int? positionToBeExcluded = null;

        private ETestDirection testDirection;

        /// <summary>
        /// Starts at the vocabulary count and drops by one for each retired question.
        /// </summary>
        private int questionsLeft = -1;

        public TestEnumerator(ITestManager testManager)
        {
            if (testManager == null)
                throw new ArgumentException("Test manager cannot be null.");

            int i = 0;
            this.testManager = testManager;

            questionsLeft = this.testManager.NumberOfQuestions;
            availablePositions = new List<int>();

            // One entry per translation, so a set of 3 gives 0, 1, 2.
            foreach (ITranslation translation in testManager.Vocabulary)
                availablePositions.Add(i++);
        }

        /// <summary>
        /// Removes from enumeration current element. 
        /// WARNING: CALL ONLY FROM TESTQUESTION.
        /// </summary>
        internal void ExcludeCurrent()
        {
            // Needs a prior successful MoveNext, because currentPosition must point into the list.
            SkipPosition(availablePositions[currentPosition]);

        }

        private void SkipPosition(int position)
        {
            // An index already removed from the list is ignored and leaves the count unchanged.
            if(availablePositions != null && availablePositions.Contains(position))
            {
                positionToBeExcluded = position;
                questionsLeft--;
            }
        }

        internal int QuestionsLeft
        {
            get { return questionsLeft; }
        }

        #region IEnumerator<ITestQuestion> Members

        public bool MoveNext()
        {
            if (positionToBeExcluded != null)
            {
                availablePositions.Remove(positionToBeExcluded.Value);
                // In order mode the index steps back one so the increment below lands on the
                // element that slid into the removed slot; after a Reset it is already before the
                // first.
                if (!testManager.Configuration.Randomize && currentPosition >= 0)
                    currentPosition--;
                positionToBeExcluded = null; 
            }

            if (!testManager.Configuration.Randomize)
            {
                if (availablePositions.Count == 0) return false;
                // Wraps to the start, so with [0, 1, 2] and slot 2 the next slot is 0, and
                // in-order tests keep cycling. Removal trace: at slot 1 of [0, 1, 2], retiring
                // gives [0, 2]. The step back makes slot 0, and this increment lands on slot 1,
                // which is vocabulary index 2.
                currentPosition = (currentPosition+1) % availablePositions.Count;
                return availablePositions.Count != 0;
            }
            else if(testManager.Configuration.Randomize)
            {
                System.Random random = new System.Random();
                if (availablePositions == null || availablePositions.Count == 0) return false;
                // Any remaining slot may come up, including the one just answered.
                currentPosition = random.Next(0, availablePositions.Count);
                return true;
            }
            
            return false;
        }

        public ITestQuestion Current
        {
            get 
            {
                if (currentPosition >= 0 && currentPosition < availablePositions.Count)
                {
                    int currentTranslationPosition = availablePositions[currentPosition];
                    // Each read builds a fresh question object. TestQuestion equality by
                    // translation keeps these objects matched to the same summary entry.
                    return new TestQuestion(testManager.Vocabulary[currentTranslationPosition], testManager.Configuration.Direction, testManager);
                }
                return null;
            }
        }

        public void Dispose()
        {
            this.testManager = null;
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get { return this.Current; }
        }

        public void Reset()
        {
            // Sets the index before the first element, so the next MoveNext lands on it.
            this.currentPosition = -1;
        }

        #endregion
    }
}
