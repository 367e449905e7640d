using System.Diagnostics;

namespace SharedLogic.Utilities
{
    public static class FileOpenUtilities
    {
        /// <summary>
        /// Opens the file in its default application.
        /// </summary>
        public static void OpenFile(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
    }
}
