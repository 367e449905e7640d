using System;
using System.IO;

namespace SharedLogic.Utilities
{
    /// <summary>
    /// The app's own folders live under the user's application-data folder, read once and created
    /// when this class is first used.
    /// </summary>
    public static class FileUtilities
    {
        private const string APP_DIRECTORY_NAME = "Teldarix";

        public static readonly string LOGS_DIRECTORY_PATH = GetDirectory("Logs");

        public static readonly string CHECKED_OUT_FILES_DIRECTORY = GetDirectory("CheckedOutFiles");

        public static readonly string CHECKED_OUT_FILE_DATA_PATH = Path.Combine(GetDirectory(), "CheckedOutFiles.json");

        public static readonly string SETTING_FILE_PATH = Path.Combine(GetDirectory(), "Settings.dat");

        /// <summary>
        /// Returns desiredName when it is free in the folder, else "name (1).ext", "name (2).ext"
        /// and so on.
        /// </summary>
        public static string GetUniqueFilename(string desiredName, string folder)
        {
            var name = Path.GetFileNameWithoutExtension(desiredName);
            var extension = Path.GetExtension(desiredName);
            var uniqueName = desiredName;
            for (int i = 1; File.Exists(Path.Combine(folder, uniqueName)) || Directory.Exists(Path.Combine(folder, uniqueName)); i++)
            {
                uniqueName = $"{name} ({i}){extension}";
            }
            return uniqueName;
        }

        /// <summary>
        /// False where nothing stands before the extension, as in ".DS_Store".
        /// </summary>
        public static bool FileHasName(string path)
        {
            return !string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(path));
        }

        private static string GetDirectory(string subDirectory = "")
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), APP_DIRECTORY_NAME, subDirectory);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
