using System;
using System.IO;

namespace sytevel.WV.GUI.WVStandaloneApplication
{
    /// <summary>
    /// Where the program finds its schemas and keeps the user's sets.
    /// </summary>
    public static class AppConfigurationManager
    {
        /// <summary>
        /// Without the dot.
        /// </summary>
        public const string VocabularySetFileExtension = "xvs";

        public static string GetSchemasFolder()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas");
        }

        /// <summary>
        /// Documents/VocabularySets, made when it is missing.
        /// </summary>
        public static string GetUserDataFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "VocabularySets");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
