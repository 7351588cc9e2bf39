/*
 * Base for one test question, wrapping a translation and a direction. It picks which side of the
 * translation is shown and which is expected, while subclasses decide how an answer is checked. A
 * null translation makes Description, Question and Answer all return null.
 */
using sytevel.WV.Framework.VocabularyModel;
using sytevel.WV.Framework.VocabularyModel.ImplementationV10;

namespace sytevel.WV.Framework.Testing
{
    public abstract class AbstractTestQuestion : ITestQuestion
    {
        private ITranslation relatedTranslation;
        private ETestDirection direction;

        /// <summary>
        /// This class leaves it null. TestQuestion's three-argument constructor sets it, and Check
        /// only records statistics when it is set.
        /// </summary>
        protected ITestManager parent;

        public abstract bool Check(string userAnswer);

        public AbstractTestQuestion( ITranslation translation, ETestDirection direction )
        {
            this.relatedTranslation = translation;
            this.direction = direction;
        }
        #region ITestQuestion Members

        public IPhrase Description
        {
            get { return relatedTranslation != null ? relatedTranslation.Description : null; }
        }

        public IPhrase Question
        {
            get {
                if (relatedTranslation != null)
                {
                    // MotherToForeign shows the mother phrase, and ForeignToMother or any other
                    // value shows the foreign phrase.
                    switch (direction)
                    {
                        case ETestDirection.MotherToForeign:
                            return relatedTranslation.MotherPhrase;

                        default:
                            return relatedTranslation.ForeignPhrase;
                    }
                } else
                {
                    return null;
                }
            }
        }

        public IPhrase Answer
        {
            get
            {
                if (relatedTranslation != null)
                {
                    // Always the opposite side of Question for the same direction.
                    switch (direction)
                    {
                        case ETestDirection.MotherToForeign:
                            return relatedTranslation.ForeignPhrase;

                        default:
                            return relatedTranslation.MotherPhrase;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        public ITestManager Parent {
            get { return parent; }
        }

        #endregion

        public ITranslation Translation
        {
            get { return relatedTranslation; }
        }
    }
}
