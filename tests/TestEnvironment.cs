using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Points the app's data folder (settings, checked-out files, logs) at a fresh temporary
    /// folder before any test touches it, and lets xdg-open "open" a file by noting its path.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "bellato-tests-" + Guid.NewGuid().ToString("N"));

        public static readonly string OpenedFilesLog = Path.Combine(DataFolder, "opened.txt");

        [ModuleInitializer]
        public static void Initialize()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataFolder);
            var opener = Path.Combine(DataFolder, "opener.sh");
            File.WriteAllText(opener, $"#!/bin/sh\necho \"$1\" >> '{OpenedFilesLog}'\n");
            Environment.SetEnvironmentVariable("BROWSER", "/bin/sh " + opener);
            Environment.SetEnvironmentVariable("DISPLAY", null);
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(DataFolder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Waits until xdg-open has been asked to open the file.
        /// </summary>
        public static void WaitForOpened(string path)
        {
            for (var i = 0; i < 100 && !(File.Exists(OpenedFilesLog) && File.ReadAllLines(OpenedFilesLog).Contains(path)); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.Contains(path, File.ReadAllLines(OpenedFilesLog));
        }
    }
}
