/*
 * Setting a property writes the settings file at once, encrypted, so the raw text lacks the value
 * and only the decrypted JSON contains it.
 */
using SharedLogic.Managers;
using SharedLogic.Utilities;
using System.IO;
using Xunit;

namespace Tests
{
    public class SettingsManagerTests
    {
        [Fact]
        public void ChangedSettingIsWrittenEncrypted()
        {
            SettingsManager.Instance.WatchFolderPath = "/tmp/watched-folder-setting";

            var fileText = File.ReadAllText(FileUtilities.SETTING_FILE_PATH);
            Assert.DoesNotContain("watched-folder-setting", fileText);
            Assert.Contains("\"WatchFolderPath\":\"/tmp/watched-folder-setting\"", EncryptionUtilities.Decrypt(fileText));
        }
    }
}
