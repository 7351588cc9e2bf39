/*
 * Internal concrete translation whose Clone passes itself to Cloner, typed as Translation, and
 * returns the result.
 */
namespace sytevel.WV.Framework.VocabularyModel.ImplementationV10
{
    using System;
    using sytevel.WV.Framework.Common;
    [Serializable]
    internal class Translation : AbstractTranslation
    {
        #region ITranslation Members

        public override object Clone()
        {
            return Cloner.Clone<Translation>(this);
        }

        #endregion
    }
}
