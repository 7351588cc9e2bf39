/*
 * Saves, reopens and re-targets vocabulary sets through StorageManagerProvider in a fresh
 * temporary folder. xUnit constructs the class for each test and disposes it afterwards. So the
 * provider is initialized with the schemas folder before every test and cleaned after it, and the
 * folder is deleted together with its files.
 */
using System;
using System.IO;
using sytevel.WV.Framework.Storage.Interfaces;
using sytevel.WV.Framework.VocabularyModel;
using sytevel.WV.Framework.VocabularyModel.VocabularyModel.Interfaces;
using Xunit;

namespace sytevel.WV.Tests
{
    public class StorageTests : IDisposable
    {
        /// <summary>
        /// A random name per instance keeps each test's files apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public StorageTests()
        {
            Directory.CreateDirectory(folder);
            // The schema that ships with the vocabulary model, copied beside the tests.
            StorageManagerProvider.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas"));
        }

        public void Dispose()
        {
            // Clears the provider's static state, so a store left open by one test is not handed
            // to the next.
            StorageManagerProvider.Clean();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SetIsChangedSavedClosedAndReopenedWhole()
        {
            string path = Path.Combine(folder, "animals.xvs");
            VocabularySetV10 set = Sets.Sample();
            IStorageManager store = StorageManagerProvider.CreateNew(set, path);
            int statusChanges = 0;
            // Counts SavedStatusChanged events. The first change of the set must raise exactly
            // one.
            store.SavedStatusChanged += (sender, args) => statusChanges++;

            // The set is changed directly, not through the store, and the store still notices.
            set.Add(Sets.Make("kon", "horse"));
            Assert.False(store.IsSaved);
            Assert.Equal(1, statusChanges);
            store.SaveManager();
            Assert.True(store.IsSaved);
            // Closing releases the path, so OpenExisting reads the file again instead of returning
            // this store.
            StorageManagerProvider.Close(store);

            IStorageManager reopened = StorageManagerProvider.OpenExisting(path);
            IVocabularySet read = reopened.RelatedManager;
            Assert.IsType<VocabularySetV10>(read);
            Assert.True(reopened.IsSaved);
            Assert.Equal(Sets.Mother, read.GetMotherCulture);
            Assert.Equal(Sets.Foreign, read.GetForeignCulture);
            Assert.Equal(EDirection.MotherToForeign, read.AvailableDirection);
            Assert.Equal("Animals and greetings", read.Description);
            // Three sample words plus the one added before saving.
            Assert.Equal(4, read.Count);
            // The original set also holds 4 items, so the two sets are compared index by index.
            for (int i = 0; i < set.Count; i++)
            {
                Assert.True(set[i].Equals(read[i]));
            }
            Assert.Equal("good evening", read[1].ForeignPhrase.ToText());
            Assert.Equal("zwierze domowe", read[0].Description.ToText());
            // A translation saved without a description comes back with a null Description, not an
            // empty phrase.
            Assert.Null(read[1].Description);
        }

        [Fact]
        public void FileOfAnotherShapeIsRefused()
        {
            string path = Path.Combine(folder, "other.xvs");
            // Well-formed XML with another root and content. Any exception type counts as refusing
            // it.
            File.WriteAllText(path, "<TranslationFile xmlns=\"http://sytevel.pl\"><Words/></TranslationFile>");

            Assert.ThrowsAny<Exception>(() => StorageManagerProvider.OpenExisting(path));
        }

        [Fact]
        public void StoresWithoutLocationAreDistinctAndReleasedAfterSaveAs()
        {
            VocabularySetV10 first = Sets.Sample();
            VocabularySetV10 second = new VocabularySetV10(Sets.Mother, Sets.Foreign);
            // An empty location means a store with no file. Two such stores must stay separate.
            IStorageManager firstStore = StorageManagerProvider.CreateNew(first, string.Empty);
            IStorageManager secondStore = StorageManagerProvider.CreateNew(second, string.Empty);
            Assert.NotSame(firstStore, secondStore);
            Assert.Same(second, secondStore.RelatedManager);

            string path = Path.Combine(folder, "diff.xvs");
            // Save As gives the fileless store its first file.
            firstStore.SaveManagerAs(path);
            StorageManagerProvider.Close(firstStore);

            IStorageManager reopened = StorageManagerProvider.OpenExisting(path);
            Assert.Equal(3, reopened.RelatedManager.Count);
        }

        [Fact]
        public void SaveAsMovesAnOpenStoreToItsNewFileAndAnOpenPathGivesBackItsStore()
        {
            string first = Path.Combine(folder, "first.xvs");
            string second = Path.Combine(folder, "second.xvs");
            IStorageManager store = StorageManagerProvider.CreateNew(Sets.Sample(), first);

            store.SaveManagerAs(second);
            Assert.Equal(second, store.Location);
            // While the store is open, its new path maps back to the same store.
            Assert.Same(store, StorageManagerProvider.OpenExisting(second));
            StorageManagerProvider.Close(store);

            IStorageManager reopened = StorageManagerProvider.OpenExisting(second);
            // After Close, the same path is read into a new store.
            Assert.NotSame(store, reopened);
            Assert.Equal(3, reopened.RelatedManager.Count);
        }
    }
}
