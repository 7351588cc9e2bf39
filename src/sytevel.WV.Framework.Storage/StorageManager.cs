/*
 * Base for stores that tie a vocabulary set to persisted XML. The stream constructor tries the
 * schemas from StorageManagerProvider until one validates the XML with no errors or warnings. It
 * then creates the type paired with that schema and rereads the stream into it, closing the stream
 * whatever the outcome. Setting RelatedManager subscribes to the set's collection changes, so any
 * change clears IsSaved. Each IsSaved assignment raises SavedStatusChanged, and subclasses set it
 * to true after writing. Saving, location, equality, hashing and disposal are left to subclasses.
 */
using System;
using System.IO;
using sytevel.WV.Framework.VocabularyModel;
using System.Reflection;
using sytevel.WV.Framework.Storage.Interfaces;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Specialized;

namespace sytevel.WV.Framework.Storage {
    public abstract class StorageManager :
        IStorageManager {

        IVocabularySet relatedManager;
        Boolean isSaved;
        /// <summary>
        /// Counts the validation problems for the schema being tried. It is reset before each
        /// attempt.
        /// </summary>
        int errorCount;

        /// <summary>
        /// Attempts to save this manager to the location specified.
        /// The location can be a path saved as <c>System.String</c>
        /// </summary>
        /// <param name="location"><c>Object</c> specifying the location of the save.</param>
        public abstract void SaveManagerAs(object location);
        public abstract void SaveManager();
        public abstract object Location { get; }

        private event EventHandler savedStatusChanged;

        #region Constructor/Destructor

        /// <summary>
        /// The stream must be seekable, because its position is reset for each schema and again for
        /// the final read.
        /// </summary>
        public StorageManager(Stream xmlStream) {

            lock (StorageManagerProvider.Schemas) {
                try {
                    XmlSchema validSchema = null;

                    foreach (XmlSchema schema in StorageManagerProvider.Schemas.Keys) {
                        xmlStream.Position = 0;
                        // XmlReader.Create leaves CloseInput false here, so disposing this reader
                        // keeps the stream open for the next schema and for the final read.
                        using (XmlValidatingReader validReader =
                            new XmlValidatingReader(XmlReader.Create(xmlStream))) {
                            try {
                                validReader.Schemas.Add(schema);
                                validReader.ValidationType = ValidationType.Schema;

                                errorCount = 0;
                                // With a handler attached, validation problems arrive as events
                                // and are counted, instead of being thrown.
                                validReader.ValidationEventHandler
                                    += new ValidationEventHandler(validReader_ValidationEventHandler);

                                while (validReader.Read());

                                // The first schema with no problems wins, so dictionary order
                                // decides when several schemas match.
                                if (errorCount == 0) {
                                    validSchema = schema;
                                    RelatedManager = LoadManager(StorageManagerProvider.Schemas[validSchema]);
                                    break;
                                }
                            } catch (XmlException) {
                                // Badly formed XML throws here rather than raising an event. The
                                // same stream fails the same way for every schema, so no type is
                                // chosen.
                                continue;
                            }
                        }
                    }

                    // When no schema matched, a plain Exception is thrown, and the finally block
                    // still closes the stream.
                    if (RelatedManager != null) {
                        xmlStream.Position = 0;

                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        readerSettings.CheckCharacters = true;

                        // The validation pass has consumed the stream, so this second pass from
                        // the start fills the new instance.
                        using (XmlReader xmlReader = XmlReader.Create(xmlStream, readerSettings))
                            RelatedManager.ReadXml(xmlReader);
                    } else
                        throw new Exception();

                } finally {

                    // The caller's stream, such as the one LocalStorage opens with File.OpenRead,
                    // is closed on success and on failure.
                    xmlStream.Close();
                    xmlStream.Dispose();
                }
            }
        }

        void validReader_ValidationEventHandler(object sender, ValidationEventArgs e) {
            // Warnings count as well as errors, so a file that raises only warnings does not match
            // the schema.
            if (e.Severity == XmlSeverityType.Error || e.Severity == XmlSeverityType.Warning)
                errorCount++;
        }

        internal StorageManager(IVocabularySet relatedManager) {
            RelatedManager = relatedManager;
        }

        #endregion

        #region Auxiliary Methods

        /// <summary>
        /// The type needs a public parameterless constructor. The result is null when the created
        /// object is not an IVocabularySet.
        /// </summary>
        internal static IVocabularySet LoadManager(Type type) {
            ConstructorInfo constructorInfo =
                type.GetConstructor(BindingFlags.Instance | BindingFlags.Public,
                                    null, new Type[0], null);

            return constructorInfo.Invoke(null) as IVocabularySet;
        }

        #endregion

        #region Public properties

        public Boolean IsSaved {
            get { return isSaved; }
            // Raises SavedStatusChanged on every assignment, even when the value is unchanged.
            protected set {
                isSaved = value;
                if (savedStatusChanged != null)
                    savedStatusChanged(this, EventArgs.Empty);
            }
        }

        public virtual IVocabularySet RelatedManager {
            get { return relatedManager; }
            set {
                relatedManager = value;
                // The value must not be null, since the setter subscribes to it. From then on, any
                // change to the set's collection marks the store unsaved.
                relatedManager.CollectionChanged += new NotifyCollectionChangedEventHandler(RelatedManagerCollectionChanged);
            }
        }

        void RelatedManagerCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            IsSaved = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// The accessors forward to the private event, so the IsSaved setter can check for
        /// subscribers and raise it directly.
        /// </summary>
        public event EventHandler SavedStatusChanged {
            add { savedStatusChanged += value; }
            remove { savedStatusChanged -= value; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Each subclass must define equality and hashing, because StorageManagerProvider uses
        /// stores as dictionary keys.
        /// </summary>
        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();
        public abstract void Dispose();

        #endregion
    }
}
