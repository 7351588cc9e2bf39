/*
 * One question of a test: the shown phrase, the expected phrase, a description, the source
 * translation, and Check, which judges a typed answer.
 */
using sytevel.WV.Framework.VocabularyModel;

namespace sytevel.WV.Framework.Testing
{
    public interface ITestQuestion
    {
        IPhrase Description
        {
            get;
        }

        IPhrase Question
        {
            get;
        }

        IPhrase Answer
        {
            get;
        }

        //Inputs
        bool Check( string userAnswer );

        ITestManager Parent { get;  }

        ITranslation Translation
        {
            get;
        }
    }
}
