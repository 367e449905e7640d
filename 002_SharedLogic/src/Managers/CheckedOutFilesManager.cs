/*
 * Tracks files checked out for nodes. It keeps a map from node ID to check-out info, saves that
 * map as JSON, and polls each file about once a second to decide when it has been released long
 * enough to check in. One semaphore guards the map for both the public async methods and the
 * background watcher, and each change rewrites the JSON file. Initialize must run before Instance
 * is used. Construction loads the saved map, passes its nodes to NodeChangesManager for tracking,
 * then starts the watcher loop.
 */
using Newtonsoft.Json;
using Serilog;
using SharedLogic.Classes;
using SharedLogic.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using FileInfo = System.IO.FileInfo;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;

namespace SharedLogic.Managers {
  public class CheckedOutFilesManager {
    private const int STATUS_CHECK_DELAY_IN_MS = 1000;

    /// <summary>
    /// A semaphore with a count of one, used as an async lock because a normal lock statement
    /// cannot contain await.
    /// </summary>
    private SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

    // Mapping for nodeID to checkedOutFileInfo
    private Dictionary<string, CheckedOutFileInfo> _nodeIdToCheckedOutFileInfo = new Dictionary<string, CheckedOutFileInfo>();

    /// <summary>
    /// Starts as a no-op delegate so invoking it needs no subscribers. Handlers run on the watcher
    /// while the lock is held.
    /// </summary>
    public Action<CheckedOutFileInfo> OnFileReadyForCheckIn = (e) => { };

    private CheckedOutFilesManager() {
      LoadCheckedOutFileInfoFromFile();

      // The watcher is started and not awaited. Its failures are only logged inside the loop.
      Task.Run(WatchCheckedOutFiles);
    }

    public static void Initialize() {
      Instance = new CheckedOutFilesManager();
    }

    public static CheckedOutFilesManager Instance {
      get;
      private set;
    }

    public async Task<CheckedOutFileInfo> GetCheckedOutFileInfo(string nodeID) {
      try {
        await _lock.WaitAsync();
        // Returns null for a node that is not being tracked.
        return _nodeIdToCheckedOutFileInfo.ContainsKey(nodeID) ? _nodeIdToCheckedOutFileInfo[nodeID] : null;
      }
      finally {
        _lock.Release();
      }
    }
    
    public async Task AddAsync(NodeModel node, string filePath) {
      try {
        await _lock.WaitAsync();

        var fileInfo = new FileInfo(filePath);
        // CheckedOutOn is taken from the file's creation time, not from the current time.
        var checkedOutFileInfo = new CheckedOutFileInfo() {
          CheckedOutOn = fileInfo.CreationTime,
          FilePath = filePath,
          IsReleased = false,
          LastModified = fileInfo.LastWriteTime,
          Node = node,
        };

        // Dictionary.Add throws for a node ID that is already present. The finally block still
        // releases the lock, and nothing is saved.
        _nodeIdToCheckedOutFileInfo.Add(node.Id, checkedOutFileInfo);

        SaveCheckedOutFileInfoDataToFile();
      }
      finally {
        _lock.Release();
      }
    }

    public async Task RemoveAsync(Node node) {
      try {
        await _lock.WaitAsync();

        // A node that is not tracked is ignored, but the file is still rewritten.
        if (_nodeIdToCheckedOutFileInfo.ContainsKey(node.Id)) {
          _nodeIdToCheckedOutFileInfo.Remove(node.Id);
        }

        SaveCheckedOutFileInfoDataToFile();
      }
      finally {
        _lock.Release();
      }
    }

    private void LoadCheckedOutFileInfoFromFile() {
      _nodeIdToCheckedOutFileInfo = new Dictionary<string, CheckedOutFileInfo>();

      if (File.Exists(FileUtilities.CHECKED_OUT_FILE_DATA_PATH)) {
        var nodeIDToCheckedOutFileInfoJson = File.ReadAllText(FileUtilities.CHECKED_OUT_FILE_DATA_PATH);
        if (!string.IsNullOrEmpty(nodeIDToCheckedOutFileInfoJson)) {
          _nodeIdToCheckedOutFileInfo = JsonConvert.DeserializeObject<Dictionary<string, CheckedOutFileInfo>>(nodeIDToCheckedOutFileInfoJson);
        }
      }

      // Track all checked out models.
      NodeChangesManager.Instance.TrackModels(_nodeIdToCheckedOutFileInfo.Values.Select(i => i.Node));

      // Writes the data back right after loading, so the file exists even when none was on disk
      // before.
      SaveCheckedOutFileInfoDataToFile();
    }

    private void SaveCheckedOutFileInfoDataToFile() {
      var nodeIDToCheckedOutFileInfoJson = JsonConvert.SerializeObject(_nodeIdToCheckedOutFileInfo);
      File.WriteAllText(FileUtilities.CHECKED_OUT_FILE_DATA_PATH, nodeIDToCheckedOutFileInfoJson);
    }

    private async Task WatchCheckedOutFiles() {
      while (true) {
        try {
          await _lock.WaitAsync();

          foreach (var checkedOutFileInfo in _nodeIdToCheckedOutFileInfo.Values) {
            var fileInfo = new FileInfo(checkedOutFileInfo.FilePath);
            // Files missing from disk are skipped this round but stay in the map.
            if (fileInfo.Exists) {
              UpdateCheckedOutFileData(fileInfo, checkedOutFileInfo);
              NotifyReadyForCheckInIfNeeded(checkedOutFileInfo);
            }
          }

          SaveCheckedOutFileInfoDataToFile();
        }
        catch (Exception exc) {
          // Errors are logged, the lock is released, and polling continues after the delay.
          Log.Fatal(exc, "CHECKED_OUT_FILE_WATCHER_ERROR");
        }
        finally {
          _lock.Release();
        }
        
        await Task.Delay(STATUS_CHECK_DELAY_IN_MS);
      }
    }

    private void UpdateCheckedOutFileData(FileInfo fileInfo, CheckedOutFileInfo checkedOutFileInfo) {
      // A new write time restarts the release countdown.
      if (checkedOutFileInfo.LastModified != fileInfo.LastWriteTime) {
        checkedOutFileInfo.FileReleasedTime = null;
      }

      checkedOutFileInfo.LastModified = fileInfo.LastWriteTime;

      // A locked file counts as still being edited, so the countdown is cleared.
      if (IsFileLocked(checkedOutFileInfo)) {
        checkedOutFileInfo.IsReleased = false;
        checkedOutFileInfo.FileReleasedTime = null;
      }
      else {
        if (!checkedOutFileInfo.FileReleasedTime.HasValue) {
          checkedOutFileInfo.FileReleasedTime = DateTime.Now;
        }

        // For example, with a 30-second delay and the file first seen unlocked at 10:00:00,
        // IsReleased turns true on the first poll after 10:00:30.
        checkedOutFileInfo.IsReleased = checkedOutFileInfo.FileReleasedTime.Value.AddSeconds(SettingsManager.Instance.CheckInDelaySeconds) < DateTime.Now;
      }
    }

    private bool IsFileLocked(CheckedOutFileInfo checkedOutFileInfo) {
      try {
        // Opening for read and write fails while another process holds the file. Any exception,
        // including access denied, is treated as locked.
        using (new FileStream(checkedOutFileInfo.FilePath, FileMode.Open, FileAccess.ReadWrite)) {
          // File is not locked.
        }
        
        return false;
      }
      catch {
        // File is locked.
        return true;
      }
    }

    private void NotifyReadyForCheckInIfNeeded(CheckedOutFileInfo checkedOutFileInfo) {
      if (checkedOutFileInfo.ShouldSendNotification) {
        OnFileReadyForCheckIn?.Invoke(checkedOutFileInfo);

        // "reset" the notification info, so it's only counted once.
        checkedOutFileInfo.LastModifiedForNotification = checkedOutFileInfo.LastModified;
      }
    }
  }
}
