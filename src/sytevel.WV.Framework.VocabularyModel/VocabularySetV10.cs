/*
 * Holds a vocabulary in memory: a list of translations plus mother and foreign cultures, a
 * direction and a description, and converts it to and from XML. WriteXml emits a Translations
 * element that carries the cultures and direction as attributes. It also emits a Description
 * element and one Translation per entry with MotherPhrase, ForeignPhrase and an optional Context,
 * each made of Word elements. ReadXml walks the same structure node by node, using flags to route
 * each Word into whichever phrase is open. Every list change and every Description change raises
 * CollectionChanged with a Reset action, never with item details.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Globalization;
using System.Collections;
using sytevel.WV.Framework.VocabularyModel.VocabularyModel.Interfaces;
using sytevel.WV.Framework.VocabularyModel.ImplementationV10;
using sytevel.WV.Framework.Common;
using System.Collections.Specialized;

namespace sytevel.WV.Framework.VocabularyModel
{
    public class VocabularySetV10 : IVocabularySet
    {
        #region Fields
        
        private List<ITranslation> translations;
        private CultureInfo motherCulture;
        private CultureInfo foreignCulture;
        private EDirection availableDirection;
        private string description;
        #endregion

        #region Constructors

        public VocabularySetV10() : base()
        {
            // The parameterless constructor sets every default, and the other constructors chain
            // to it and override only what they receive. Both cultures start as the current
            // culture and the direction as Both.
            this.translations = new List<ITranslation>();
            motherCulture = System.Globalization.CultureInfo.CurrentCulture;
            foreignCulture = System.Globalization.CultureInfo.CurrentCulture;
            description = String.Empty;
            availableDirection = EDirection.Both;
        }

        public VocabularySetV10(CultureInfo motherCulture, CultureInfo foreignCulture): this()
        {
            this.motherCulture = motherCulture;
            this.foreignCulture = foreignCulture;
        }

        public VocabularySetV10(CultureInfo motherCulture, CultureInfo foreignCulture, EDirection availableDirection) : this(motherCulture, foreignCulture)
        {
            this.availableDirection = availableDirection;            
        }
        #endregion

        #region Properties

        public EDirection AvailableDirection
        {
            get
            {
                return availableDirection;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;

                // A description change is also reported as a Reset of the whole collection.
                if(CollectionChanged != null)
                {
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        public CultureInfo GetForeignCulture
        {
            get
            {
                return foreignCulture;
            }
        }
        public CultureInfo GetMotherCulture
        {
            get
            {
                return motherCulture;
            }
        }
        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            // No schema is provided; IXmlSerializable allows null here.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Checked only in debug builds; a release build reads on from whatever node it starts
            // at.
            System.Diagnostics.Debug.Assert(reader.LocalName == "TranslationFile" && reader.NamespaceURI == "http://sytevel.pl", "Wrong file!");

            // Built up between a Translation start element and its end element, then appended to
            // the list.
            Translation currentTranslation = null;
            // These flags decide which phrase a Word element belongs to. Each is cleared at its
            // matching end element, and never set by an empty one.
            bool inMotherPhrase = false, inForeignPhrase = false, inDescription = false;

            // Reading appends to any translations already held and raises no CollectionChanged
            // event.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:

                        switch (reader.LocalName)
                        {
                            case "Translations":
                                // Cultures are looked up by name, such as "de-DE". A missing
                                // attribute makes the CultureInfo constructor throw.
                                foreignCulture = new CultureInfo(reader["foreignCulture"]);
                                motherCulture = new CultureInfo(reader["motherCulture"]);
                                // Parses the name that WriteXml writes, such as "MotherToForeign";
                                // an unknown name throws.
                                availableDirection = (EDirection)Enum.Parse(typeof(EDirection), reader["direction"]);
                                break;
                            case "Translation":
                                // A new Translation starts with all three phrases null, and a
                                // phrase element missing from the file leaves its phrase null.
                                currentTranslation = new Translation();
                                break;
                            case "MotherPhrase":
                                // Assumes a Translation element is already open. Otherwise
                                // currentTranslation is null here. An empty element has no end
                                // element, so it leaves its flag cleared.
                                currentTranslation.MotherPhrase = new Phrase();
                                inMotherPhrase = !reader.IsEmptyElement;
                                break;
                            case "ForeignPhrase":
                                currentTranslation.ForeignPhrase = new Phrase();
                                inForeignPhrase = !reader.IsEmptyElement;
                                break;
                            // The translation's own Description is read from the Context element,
                            // matching WriteXml; the set's description uses the Description
                            // element.
                            case "Context":
                                currentTranslation.Description = new Phrase();
                                inDescription = !reader.IsEmptyElement;
                                break;
                            case "Description":
                                // ReadString collects the element's text, so the set description
                                // is the text between the Description tags.
                                description = reader.ReadString();
                                break;     
                            case "Word":
                                // A Word outside any open phrase is skipped.
                                if (inMotherPhrase)
                                {
                                    // Add renumbers as it goes. Ids written in ascending order,
                                    // like 0, 1, 2, keep their values, but ids 1 then 0 end up as
                                    // 2 and 0.
                                    currentTranslation.MotherPhrase.Add(readWord(reader));
                                }
                                else if (inForeignPhrase)
                                {
                                    currentTranslation.ForeignPhrase.Add(readWord(reader));
                                }
                                else if (inDescription)
                                {
                                    currentTranslation.Description.Add(readWord(reader));
                                }
                                break;                                
                        }                        
                        break;

                    case XmlNodeType.EndElement:
                        switch (reader.LocalName)
                        {
                            case "Translations":
                                break;
                            case "Translation":
                                // Appended straight to the list rather than through Add, so no
                                // event fires for each translation.
                                translations.Add(currentTranslation);
                                currentTranslation = null;
                                break;                           
                            case "MotherPhrase":
                                inMotherPhrase = false;
                                break;
                            case "ForeignPhrase":
                                inForeignPhrase = false;
                                break;
                            case "Context":
                                inDescription = false;
                                break;
                        }
                        break;
                }
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // The outer element carries the namespace that ReadXml asserts on.
            writer.WriteStartElement("TranslationFile", "http://sytevel.pl");

            writer.WriteStartElement("Translations");

            writer.WriteAttributeString("motherCulture", motherCulture.Name);
            writer.WriteAttributeString("foreignCulture", foreignCulture.Name);
            writer.WriteAttributeString("direction", availableDirection.ToString());

            // Written before any translation, and always written, even when the description is
            // empty.
            writer.WriteElementString("Description", description);

            foreach (ITranslation translation in translations)
            {
                writer.WriteStartElement("Translation");

                writer.WriteStartElement("MotherPhrase");
                // WritePhrase runs without a null check here, so both phrases must be set on every
                // translation before writing.
                WritePhrase(translation.MotherPhrase, writer);
                writer.WriteEndElement();

                writer.WriteStartElement("ForeignPhrase");
                WritePhrase(translation.ForeignPhrase, writer);
                writer.WriteEndElement();

                // The context is skipped when missing or empty, so reading it back leaves that
                // translation's Description null.
                if (translation.Description != null && translation.Description.Count > 0)
                {
                    writer.WriteStartElement("Context");
                    WritePhrase(translation.Description, writer);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #region Private methods

        /// <summary>
        /// Turns one Word element into a word. The culture and caseSensitive attributes are
        /// optional and fall back to the Word defaults: the current culture and case-insensitive.
        /// </summary>
        private static IWord readWord(XmlReader reader)
        {
            String culture = null;
            String value = null;
            bool? caseSensitive = false;
            uint? order = null;

            culture = readStringAttribute(reader, "culture");
            // A Word element without a value attribute passes null, which the word constructor
            // cannot trim.
            value = readStringAttribute(reader, "value");
            caseSensitive = readBoolAttribute(reader, "caseSensitive");
            // The int read from id is cast to uint for Order; a missing id leaves the Order at 0.
            order = (uint?)readIntAttribute(reader, "id");

            IWord newWord;
            // The four branches pick the Word constructor that matches which of culture and
            // caseSensitive are present.
            if (culture != null && caseSensitive == null)
            {
                newWord = new Word(value, new CultureInfo(culture));
            }
            else if (culture == null && caseSensitive != null)
            {
                newWord = new Word(value, caseSensitive.Value);
            }
            else if (culture != null && caseSensitive != null)
            {
                newWord = new Word(value, new CultureInfo(culture), caseSensitive.Value);
            }
            else
            {
                newWord = new Word(value);
            }
            
            newWord.Order = order != null? order.Value: 0;
            
            return newWord;
        }

        private static int? readIntAttribute(XmlReader reader, string name) 
        { 
            object value = readAttribute(reader, name);

            if (value != null)
            {
                // Convert.ToInt32 parses the attribute text, so a non-numeric id throws.
                return Convert.ToInt32(value);
            }
            return null;
        }

        private static bool? readBoolAttribute(XmlReader reader, string name)
        {
            object value = readAttribute(reader, name);

            if (value != null)
            {
                // Accepts "true" or "false" in any letter case, so the lowercase values that
                // WriteXml writes read back.
                return Convert.ToBoolean(value);
            }
            return null;
        }

        private static String readStringAttribute(XmlReader reader, string name)
        {
            // Attribute values arrive as strings, so this only changes the static type.
            return readAttribute(reader, name) as String;
        }

        private static object readAttribute(XmlReader reader, string name)
        {
            object value;
            
            // An element with no attributes skips the lookup and returns null; otherwise a missing
            // name yields null from the reader.
            if (reader.HasAttributes)
            {
                try
                {
                    value = reader[name];
                }
                catch (ArgumentOutOfRangeException)
                {
                    value = null;
                }
            }
            else
            {
                return null;
            }

            return value;
        }

        private void WritePhrase(IPhrase phraseToBeWritten, XmlWriter writer)
        {
            // GetOrderedWords sorts the phrase in place first, so words are written in Order.
            foreach (IWord word in phraseToBeWritten.GetOrderedWords)
            {
                writer.WriteStartElement("Word");
                writer.WriteAttributeString("value", word.Value);
                // readWord reads this id back as the word's Order.
                writer.WriteAttributeString("id", word.Order.ToString());
                // Lowercased to give "true" or "false".
                writer.WriteAttributeString("caseSensitive", word.CaseSensitive.ToString().ToLower());
                // The culture is optional on read, so a word written without one reads back in the
                // current culture.
                if (word.Culture != null)
                {
                    writer.WriteAttributeString("culture", word.Culture.Name);
                }
                writer.WriteEndElement();
            }
        }

        #endregion
        
       

        #endregion // IXmlSerializable Members

        #region IList<ITranslation> Members

        /// <summary>
        /// This and every other change below report Reset, not the item and index involved.
        /// </summary>
        public void Add(ITranslation item)
        {
            translations.Add(item);

            if(CollectionChanged != null)
            {
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void Clear()
        {
            translations.Clear();

            if(CollectionChanged != null)
            {
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public bool Contains(ITranslation item)
        {
            // Uses translation equality, so a different object with equal mother and foreign
            // phrases also matches; IndexOf and Remove behave the same way.
            return translations.Contains(item);
        }

        public void CopyTo(ITranslation[] array, int arrayIndex)
        {
            // A null array is ignored rather than rejected.
            if (array != null)
            {
                translations.CopyTo(array, arrayIndex);
            }
        }

        public int Count
        {
            get { return translations.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(ITranslation item)
        {
            // The event fires even when nothing was removed and the result is false.
            bool result = translations.Remove(item);

            if (CollectionChanged != null)
            {
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }

            return result;
        }

        public IEnumerator<ITranslation> GetEnumerator()
        {
            return new ListEnumerator<ITranslation>(translations);
        }

        public int IndexOf(ITranslation item)
        {
            return translations.IndexOf(item);
        }

        public void Insert(int index, ITranslation item)
        {
            translations.Insert(index, item);
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void RemoveAt(int index)
        {
            translations.RemoveAt(index);
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public ITranslation this[int index]
        {
            get
            {
                return translations[index];
            }
            set
            {
                translations[index] = value;

                if (CollectionChanged != null)
                {
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        #endregion

        #region INotifyCollectionChanged Members

        /// <summary>
        /// Raised with Reset by Add, Insert, Remove, RemoveAt, Clear, the indexer setter and the
        /// Description setter, but not by ReadXml.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Forwards to the generic enumerator.
            return this.GetEnumerator();
        }

        #endregion
    }
}
