using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Tests
{
    /// <summary>
    /// Points the app's data folder (settings, checked-out files, logs) at a fresh temporary
    /// folder before any test touches it.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "bellato-tests-" + Guid.NewGuid().ToString("N"));

        [ModuleInitializer]
        public static void Initialize()
        {
            Directory.CreateDirectory(DataFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataFolder);
        }
    }
}
