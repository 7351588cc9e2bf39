/*
 * Describes a list of translations that reports its changes and reads and writes itself as XML. It
 * also carries the mother and foreign cultures, the allowed direction and a text description.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.Specialized;
using sytevel.WV.Framework.VocabularyModel.VocabularyModel.Interfaces;
namespace sytevel.WV.Framework.VocabularyModel
{
    public interface IVocabularySet : System.Xml.Serialization.IXmlSerializable, IList<ITranslation>, INotifyCollectionChanged
    {
        CultureInfo GetForeignCulture
        {
            get;
        }
        CultureInfo GetMotherCulture
        {
            get;
        }

        EDirection AvailableDirection
        {
            get;
        }
        string Description
        {
            get;
            set;
        }
    }
}
