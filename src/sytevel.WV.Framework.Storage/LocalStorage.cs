using System;
using sytevel.WV.Framework.VocabularyModel;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Text;
using sytevel.WV.Framework.Storage.Interfaces;

namespace sytevel.WV.Framework.Storage {
    public class LocalStorage :
        StorageManager {

        Stream fileOnDisk;
        String path;

        #region Constructor/Destructor

        /// <summary>
        /// Creates a new <c>LocalStorage</c> instance, associated to a <c>Manager</c>.
        /// The <c>Path</c> property is initialized as empty.
        /// </summary>
        /// <param name="manager">The manager associated with this storage.</param>
        internal LocalStorage(IVocabularySet manager)
            : base(manager) {

            // An empty path means nothing is written until SaveManagerAs supplies one.
            this.path = String.Empty;
        }

        /// <summary>
        /// Creates a new <c>LocalStorage</c> instance, based on the path given.
        /// The path must contain a previously saved manager, in the xml format, that will be loaded
        /// into memory.
        /// At the end of the fitting, the path is set to the <paramref name="path"/> file (in <c>Path</c> property).
        /// </summary>
        /// <param name="path">The path for the storage of a previously saved manager, as an absolute
        /// path, i.e., the full path to the xml file.</param>
        internal LocalStorage(String path)
            : base(File.OpenRead(path)) {

            this.path = path;
            // Opening a file immediately rewrites it from the loaded collection and keeps the file
            // open for writing.
            this.SaveManager();
        }

        #endregion

        #region Save methods

        public override void SaveManagerAs(object path) {

            if (path is string) {
                // The registry is keyed by path: the store leaves it, and its open file is
                // released, before the path changes, and comes back under the new path.
                bool isOpened = StorageManagerProvider.IsOpened(this);
                StorageManagerProvider.Close(this);
                this.path = path as string;
                this.SaveManager();
                if (isOpened)
                    StorageManagerProvider.OpenedManagers.Add(this, this);

            } else
                throw new ArgumentException("Path expected (of string)");
        }

        #endregion

        #region Save methods

        public override void SaveManager() {

            if (this.fileOnDisk == null) {
                this.fileOnDisk = File.Open(path, FileMode.Create, FileAccess.Write);

            } else {
                // Later saves reuse the open stream and write again from the start.
                fileOnDisk.Seek(0, SeekOrigin.Begin);
            }

            XmlWriterSettings writerSettings = new XmlWriterSettings();
            // The file stream has to stay open for later saves, so the writer must not close it.
            writerSettings.CloseOutput = false;

            using (XmlWriter fileWriter = XmlWriter.Create(fileOnDisk, writerSettings)) {
                this.RelatedManager.WriteXml(fileWriter);
                this.IsSaved = true;
            }

            // Cuts off the leftover tail when the new content is shorter than the previous save.
            fileOnDisk.SetLength(fileOnDisk.Position);
        }

        #endregion

        #region Equality

        public override bool Equals(object obj) {

            LocalStorage localStorage = obj as LocalStorage;

            if (localStorage != null) {
                // Two local stores are equal when their paths are equal, compared by exact string,
                // so differences in case or relative form still count as different stores.
                return path.Equals(localStorage.path);
            } else
                return obj.Equals(this);
        }

        public override int GetHashCode() {

            SHA256 sha256 = SHA256.Create();

            // The hash is the first four bytes of the SHA-256 of the UTF-8 path, which keeps it
            // consistent with path equality.
            return BitConverter.ToInt32(sha256.ComputeHash(Encoding.UTF8.GetBytes(path)), 0);
        }

        #endregion

        #region Public Properties

        public override object Location {
            get { return path; }
        }

        #endregion

        #region IDisposable Members

        public override void Dispose() {
            if (fileOnDisk != null) {
                fileOnDisk.Flush();
                fileOnDisk.Close();
                fileOnDisk.Dispose();
                // Cleared so that a later save opens the file again.
                fileOnDisk = null;
            }
        }

        #endregion
    }
}
