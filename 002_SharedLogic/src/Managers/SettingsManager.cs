/*
 * Keeps the application settings in memory and in an encrypted JSON file. The file is read once,
 * when the single instance is built. Each property setter writes the new value into the settings
 * object and then saves the whole object again, raising OnSettingsChanged after a successful
 * write. A semaphore keeps loading and saving from overlapping, and read or write failures are
 * only logged, so the app carries on with whatever values are in memory.
 */
using Newtonsoft.Json;
using SharedLogic.Utilities;
using System;
using System.IO;
using System.Threading;
using SharedLogic.Classes;

namespace SharedLogic.Managers
{
    public class SettingsManager
    {   
        private static SettingsManager _instance;

        /// <summary>
        /// These defaults apply until LoadSettings replaces them, and they stay in place when the
        /// file is missing or empty, or cannot be read or decrypted.
        /// </summary>
        private Settings _settings = new Settings();
        private SemaphoreSlim _settingsFileLock = new SemaphoreSlim(1, 1);

        public event Action OnSettingsChanged = () => { };



        private SettingsManager()
        {
            LoadSettings();
        }

        public static SettingsManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new SettingsManager();
                return _instance;
            }
        }

        public string EndpointUrl
        {
            get { return _settings.EndpointUrl; }
            set
            {
                _settings.EndpointUrl = value;
                SaveSettings();
            }
        }

        /// <summary>
        /// Stored as a string. Null or empty reads back as null, and a stored value such as 1.2.3
        /// is parsed into a Version, which throws if the text is not a valid version.
        /// </summary>
        public Version SkippedVersion
        {
            get
            {
                return !string.IsNullOrEmpty(_settings.SkippedVersion) ? new Version(_settings.SkippedVersion) : null;
            }
            set
            {
                _settings.SkippedVersion = value?.ToString();
                SaveSettings();
            }
        }

        public Version LastClearedCacheVersion
        {
            get
            {
                return !string.IsNullOrEmpty(_settings.LastClearedCacheVersion) ? new Version(_settings.LastClearedCacheVersion) : null;
            }
            set
            {
                _settings.LastClearedCacheVersion = value?.ToString();
                SaveSettings();
            }
        }

        public string MainWindowPlacement
        {
            get { return _settings.MainWindowPlacement; }
            set
            {
                _settings.MainWindowPlacement = value;
                SaveSettings();
            }
        }

        public string WatchFolderPath
        {
            get { return _settings.WatchFolderPath; }
            set
            {
                _settings.WatchFolderPath = value;
                SaveSettings();
            }
        }

        public double Zoom
        {
            get { return _settings.Zoom; }
            set
            {
                _settings.Zoom = value;
                SaveSettings();
            }
        }

        public uint CheckInDelaySeconds
        {
            get { return _settings.CheckInDelaySeconds; }
            set
            {
                _settings.CheckInDelaySeconds = value;
                SaveSettings();
            }
        }

        public string ClientApplicationID
        {
            get { return _settings.ClientApplicationID; }
            set
            {
                _settings.ClientApplicationID = value;
                SaveSettings();
            }
        }

        public string ClientApplicationSecret
        {
            get { return _settings.ClientApplicationSecret; }
            set
            {
                _settings.ClientApplicationSecret = value;
                SaveSettings();
            }
        }

        /// <summary>
        /// OnSettingsChanged is raised while the lock is held, and SemaphoreSlim is not reentrant,
        /// so a handler must not set a setting on the same call. When the write fails, the
        /// in-memory value the setter changed stays changed, and no change event is raised.
        /// </summary>
        private void SaveSettings()
        {
            _settingsFileLock.Wait();

            try
            {
                var encryptedFileText = EncryptionUtilities.Encrypt(JsonConvert.SerializeObject(_settings));
                File.WriteAllText(FileUtilities.SETTING_FILE_PATH, encryptedFileText);
                OnSettingsChanged?.Invoke();
            }
            catch(Exception e)
            {
                Serilog.Log.Error(e, "SAVE_SETTINGS_ERROR");
            }
            finally
            {
                _settingsFileLock.Release();
            }
        }

        private void LoadSettings()
        {
            _settingsFileLock.Wait();

            try
            {
                if (File.Exists(FileUtilities.SETTING_FILE_PATH))
                {
                    var fileText = File.ReadAllText(FileUtilities.SETTING_FILE_PATH);
                    if(!string.IsNullOrEmpty(fileText))
                    {
                        var decryptedText = EncryptionUtilities.Decrypt(fileText);
                        // The decrypted JSON replaces the whole settings object, so any field
                        // absent from the file takes the value a new Settings gives it.
                        _settings = JsonConvert.DeserializeObject<Settings>(decryptedText);
                    }
                }
            }
            catch (Exception e)
            {
                Serilog.Log.Error(e, "LOAD_SETTING_ERROR");
            }
            finally
            {
                _settingsFileLock.Release();
            }
        }
    }
}
