/*
 * Abstract base for a vocabulary test. It holds the vocabulary set being tested and the
 * configuration, and derives the question and answer cultures from the configured direction.
 * Subclasses supply the question enumeration, the counts and the summary. When failure separation
 * is on, the constructor builds an empty second set with the same cultures and direction.
 * Questions fill that set with translations answered wrongly.
 */
using System.Collections.Generic;
using System.Globalization;
using sytevel.WV.Framework.VocabularyModel.ImplementationV10;
using sytevel.WV.Framework.VocabularyModel;

namespace sytevel.WV.Framework.Testing
{
    public abstract class AbstractTest : ITestManager
    {
        /// <summary>
        /// The set questions are drawn from, exposed as Vocabulary.
        /// </summary>
        protected IVocabularySet manager;
        /// <summary>
        /// Null unless failure separation was enabled at construction or the internal setter
        /// assigned it.
        /// </summary>
        protected IVocabularySet difficultVocabulary;

        protected ITestConfiguration configuration;

        public abstract ITestSummary TestSummary { get; }

        #region ITestManager Members

        public CultureInfo QuestionCulture
        {
            get {
                // ForeignToMother asks in the foreign culture and MotherToForeign in the mother
                // culture. Any other enum value falls back to the current thread culture.
                switch (configuration.Direction)
                {
                    case ETestDirection.ForeignToMother:
                        return manager.GetForeignCulture;

                    case ETestDirection.MotherToForeign:
                        return manager.GetMotherCulture;

                    default:
                        return CultureInfo.CurrentCulture;
                }
            }
        }

        public CultureInfo AnswerCulture
        {
            get
            {
                // Mirror of QuestionCulture: for the two named directions the answer culture is
                // the side the question is not in.
                switch (configuration.Direction)
                {
                    case ETestDirection.ForeignToMother:
                        return manager.GetMotherCulture;

                    case ETestDirection.MotherToForeign:
                        return manager.GetForeignCulture;

                    default:
                        return CultureInfo.CurrentCulture;
                }
            }
        }

        public abstract int NumberOfQuestions
        {
            get;
        }

        public IVocabularySet Vocabulary
        {
            get { return manager; }
        }

        public IVocabularySet DifficultVocabulary
        {
            get { return difficultVocabulary; }
            internal set { difficultVocabulary = value; }
        }

        public ITestConfiguration Configuration
        {
            get { return configuration; }
        }

        #endregion

        #region IEnumerable<ITestQuestion> Members

        public abstract IEnumerator<ITestQuestion> GetEnumerator();

        public abstract int QuestionNumber(ITestQuestion question);

        #endregion

        public abstract int QuestionsLeft
        {
            get;
        }

        public AbstractTest(IVocabularySet manager, ITestConfiguration config)
        {
            // config must be non-null, because the constructor reads it straight away.
            this.manager = manager;
            this.configuration = config;
            // The extra set copies the cultures and direction of the tested set, so translations
            // cloned from it fit.
            if(configuration.IsFailuresSeparationEnabled)
                difficultVocabulary = new VocabularySetV10(this.manager.GetMotherCulture, this.manager.GetForeignCulture, this.manager.AvailableDirection);
        }

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
