/*
 * Keeps a process-wide registry of open stores and a table mapping XML schemas to vocabulary-set
 * types. Initialize must run before files are opened: it reads the .xsd files in a folder and
 * keeps those whose annotation names a loadable type, and StorageManager's stream constructor
 * validates files against these to choose a type. CreateNew and OpenExisting build LocalStorage
 * instances and register each one keyed by itself. Because LocalStorage equality and hashing come
 * from its path, a second store with the same path resolves to the registered one. Close and Clean
 * dispose stores and remove them from the registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using sytevel.WV.Framework.VocabularyModel;

namespace sytevel.WV.Framework.Storage.Interfaces {
    public static class StorageManagerProvider {

        /// <summary>
        /// Filled by LoadXMLSchemas and read by StorageManager's stream constructor; both lock this
        /// same dictionary.
        /// </summary>
        static Dictionary<XmlSchema, Type> schemas = new Dictionary<XmlSchema, Type>();
        internal static Dictionary<XmlSchema, Type> Schemas {
            get { return schemas; }
        }

        /// <summary>
        /// Key and value are the same instance, so looking up with another store that compares
        /// equal returns the instance registered first.
        /// </summary>
        static Dictionary<IStorageManager, IStorageManager> openedManagers =
            new Dictionary<IStorageManager, IStorageManager>();
        internal static Dictionary<IStorageManager, IStorageManager> OpenedManagers {
            get { return openedManagers; }
        }

        #region Public Methods

        /// <summary>
        /// A file can only be opened if one of these schemas validates it. Calling this again
        /// clears and rebuilds the table.
        /// </summary>
        public static void Initialize(String schemasFolder) {
            LoadXMLSchemas(schemasFolder);
        }

        /// <summary>
        /// Any location that is not a string gives null.
        /// </summary>
        public static IStorageManager CreateNew(IVocabularySet vocabularyManager,
                       object location) {
            if (location is String) {
                string str = location as String;

                IStorageManager manager = new LocalStorage(vocabularyManager);

                // A null or empty location creates a store that is not written to disk yet; it has
                // no path to be registered under, so it is handed back on its own.
                if (str != null && !str.Equals(String.Empty))
                    manager.SaveManagerAs(str);
                else
                    return manager;

                // If a store with the same path is already registered, the lookup below returns
                // that earlier instance rather than the one just built.
                if (!openedManagers.ContainsKey(manager))
                    openedManagers.Add(manager, manager);

                return openedManagers[manager];
            }
            return null;
        }

        public static IStorageManager OpenExisting(object location) {
            string str = location as String;

            // A path already open gives back its store: its file is held open for writing and could
            // not be read again.
            IStorageManager opened = openedManagers.Keys.FirstOrDefault(registered => registered.Location.Equals(str));
            if (opened != null)
                return opened;

            // Reading and validating happen in the constructor, which then rewrites the file
            // through SaveManager, so the new store keeps the file open for writing from here on.
            IStorageManager manager = new LocalStorage(str);

            if (!openedManagers.ContainsKey(manager))
                openedManagers.Add(manager, manager);

            return openedManagers[manager];
        }

        /// <summary>
        /// Matches by equality, so for LocalStorage any store with the same path counts as opened,
        /// not only this instance.
        /// </summary>
        public static bool IsOpened(IStorageManager manager) {
            return openedManagers.ContainsKey(manager);
        }

        public static void Close(IStorageManager manager) {
            // A store created without a location is not registered, yet it may have been saved
            // under a path since, so it is released all the same.
            if (IsOpened(manager))
                openedManagers.Remove(manager);
            manager.Dispose();
        }

        /// <summary>
        /// Disposes each registered store, then empties the registry. Stores created without a
        /// location were never registered and are not touched.
        /// </summary>
        public static void Clean() {
            foreach (IStorageManager manager in openedManagers.Values) {
                manager.Dispose();
            }
            openedManagers.Clear();
        }

        #endregion

        #region Private methods

        private static void LoadXMLSchemas(String schemasLocation) {
            // StorageManager's constructor holds the same lock while it walks the table, so a
            // reload cannot clear it in the middle of a match.
            lock (schemas) {

                schemas.Clear();

                DirectoryInfo directory = new DirectoryInfo(schemasLocation);

                // Only the top level of the folder is searched.
                foreach (FileInfo file in directory.GetFiles("*.xsd")) {

                    // CloseInput is set so that disposing the reader also closes the file stream
                    // opened here.
                    using (XmlReader reader =
                        XmlReader.Create(
                        File.Open(file.FullName, FileMode.Open, FileAccess.Read),
                        new XmlReaderSettings { CloseInput = true })) {

                        try {
                            XmlSchema schema = XmlSchema.Read(reader, null);

                            Type type = null;

                            foreach (XmlSchemaAnnotation annotation in
                                schema.Items.OfType<XmlSchemaAnnotation>()) {

                                // The type comes from the annotation with this id: the text of the
                                // first markup node in its first documentation item, such as
                                // "Lib.Vocab, Lib".
                                if ("class-fully-qualified-name".Equals(annotation.Id)
                                    && annotation.Items.Count > 0) {

                                    XmlSchemaDocumentation xsd = annotation.Items[0] as XmlSchemaDocumentation;

                                    if (xsd != null) {
                                        type = BuildType(xsd.Markup[0].Value);
                                        break;
                                    }
                                }
                            }

                            // Schemas without that annotation are skipped, as are schemas whose
                            // assembly has no type of that name.
                            if (type != null)
                                schemas.Add(schema, type);

                        } catch (XmlException) {
                            // Only XmlException is caught. Any other failure, such as an assembly
                            // that cannot be loaded, leaves Initialize with the table partly
                            // filled.
                            continue;
                        }
                    }
                }
            }
        }

        private static Type BuildType(String fullName) {

            if (fullName == null)
                throw new ArgumentException("Assembly name cannot be null.");

            // The split happens at the first comma only, so the assembly part may contain further
            // commas. For example, "Lib.Vocab, Lib" gives the type "Lib.Vocab" and the assembly
            // part " Lib".
            string[] typeAndAssemblyName = fullName.Split(new char[] { ',' }, 2);

            if (typeAndAssemblyName.Length != 2)
                throw new ArgumentException("Incorrect assembly name.");

            AssemblyName assemblyName = new AssemblyName(typeAndAssemblyName[1]);
            Assembly assembly = Assembly.Load(assemblyName);

            // Assembly.GetType returns null rather than throwing when the type is absent, which
            // the caller treats as no match.
            return assembly.GetType(typeAndAssemblyName[0]);
        }

        #endregion
    }
}
