/*
 * Turns a user-chosen folder into an upload queue. A background loop checks the folder every
 * second and hands new or changed files to PendingFilesManager as FileItem snapshots. It withdraws
 * files that disappear, and a file is deleted from disk once NotifyFileUploadComplete reports its
 * ID. All queue work runs under one lock, including logout and folder changes, which both empty
 * the queue and withdraw its files. Initialize creates the single instance and starts polling, and
 * polling acts only while a session is authenticated.
 */
using SharedLogic.PlatformSpecificManagers;
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using SharedLogic.Classes;
using SharedLogic.Utilities;

namespace SharedLogic.Managers
{
	public class WatchFolderManager
	{
		private const int CHECK_WATCH_FOLDER_DELAY_IN_MS = 1000;

		public static WatchFolderManager Instance { get; private set; }

		/// <summary>
		/// One-slot lock that serializes the poller, upload completion, logout and folder changes
		/// over _filesQueued.
		/// </summary>
		private SemaphoreSlim _lock = new SemaphoreSlim(1, 1);

		/// <summary>
		/// Keyed by full file path; each value is the snapshot last handed to PendingFilesManager
		/// for that path.
		/// </summary>
		private ConcurrentDictionary<string, FileItem> _filesQueued = new ConcurrentDictionary<string, FileItem>();

		public static void Initialize()
		{
			Instance = new WatchFolderManager();
		}

		private WatchFolderManager()
		{
			SessionManager.Instance.OnLogout += OnLogout;
			// Polling starts with construction, and the constructor uses SessionManager.Instance,
			// so the session manager must exist before Initialize runs.
			Task.Run(PollWatchFolder);
		}

		public async Task SelectWatchFolder()
		{
			var folder = (await DialogManager.Instance.DisplayFolderSelectDialogAsync(false)).FirstOrDefault();
			// Choosing the current folder again keeps the queue, while any other choice clears it.
			if (SettingsManager.Instance.WatchFolderPath != folder)
			{
				await SetWatchFolder(folder);
			}
		}

		public async Task ClearWatchFolderAsync()
		{
			await SetWatchFolder(null);
		}

		public void NotifyFileUploadComplete(Guid id)
		{
			Task.Run(
				async () =>
				{
					try
					{
						await _lock.WaitAsync();
						// Finds the entry by upload ID; the default pair means no queued entry has
						// that ID.
						var removed = _filesQueued.FirstOrDefault(i => i.Value.Id == id);
						if (!removed.Equals(default(KeyValuePair<string, FileItem>))
							&& WatchFolderIsValidDirectory()
							&& _filesQueued.TryRemove(removed.Key, out FileItem file))
						{
							// The file on disk is deleted only after its upload completes and
							// while the folder still exists.
							File.Delete(file.Path);
						}

					}
					catch (Exception ex)
					{
						Log.Fatal(ex, "WATCH_FOLDER_ON_FILE_UPLOAD_COMPLETE_ERROR");
					}
					finally
					{
						_lock.Release();
					}
				}
			);
		}

		private async Task PollWatchFolder()
		{
			while (true)
			{
				try
				{
					await _lock.WaitAsync();
					// Skipped while logged out or while no existing folder is set, leaving the
					// queue untouched.
					if (SessionManager.Instance.IsAuthenticated
						&& WatchFolderIsValidDirectory())
					{
						// New and changed files are queued first, then entries whose file vanished
						// are dropped.
						TryQueueWatchFolderFiles();
						UnQueueFilesDeletedFromWatchFolder();
					}
				}
				catch(Exception ex)
				{
					Log.Fatal(ex, "WATCH_FOLDER_FILE_WATCHING_ERROR");
				}
				finally
				{
					_lock.Release();
				}
				await Task.Delay(CHECK_WATCH_FOLDER_DELAY_IN_MS);
			}
		}

		private void UnQueueFilesDeletedFromWatchFolder()
		{
			var watchableFilesOnDisk = new HashSet<string>(GetWatchableFilesInWatchFolder());

			foreach (var key in _filesQueued.Keys.ToList())
			{
				if (!watchableFilesOnDisk.Contains(key))
				{
					// The entry is removed from the pending files as well as from the queue.
					PendingFilesManager.Instance.RemoveFile(_filesQueued[key]);
					_filesQueued.TryRemove(key, out FileItem file);
				}
			}
		}

		private void OnLogout()
		{
			Task.Run(
				async () =>
				{
					try
					{
						await _lock.WaitAsync();
						PendingFilesManager.Instance.RemoveFiles(_filesQueued.Values);
						_filesQueued.Clear();
					}
					finally
					{
						_lock.Release();
					}
				}
			);
		}

		private async Task SetWatchFolder(string watchFolderPath)
		{
			try
			{
				await _lock.WaitAsync();
				SettingsManager.Instance.WatchFolderPath = watchFolderPath;
				// Once the queue is cleared, every file in the new folder is queued afresh on the
				// next poll.
				PendingFilesManager.Instance.RemoveFiles(_filesQueued.Values);
				_filesQueued.Clear();
			}
			finally
			{
				_lock.Release();
			}
		}

		private void TryQueueWatchFolderFiles()
		{
			foreach (string path in GetWatchableFilesInWatchFolder())
			{
				TryQueueFileForUpload(path);
			}
		}

		private void TryQueueFileForUpload(string filePath)
		{
			try
			{
				// Reading the snapshot throws if the file vanished after listing, and the catch
				// logs it and skips that file.
				var currentVersion = new FileItem(filePath);
				if (_filesQueued.ContainsKey(filePath))
				{
					// A changed name, size or write time swaps the pending entry for the new
					// snapshot, which carries a new ID.
					if (!_filesQueued[filePath].Equals(currentVersion))
					{
						PendingFilesManager.Instance.RemoveFile(_filesQueued[filePath]);
						PendingFilesManager.Instance.ReceiveFile(currentVersion);
						_filesQueued[filePath] = currentVersion;
					}
				}
				else
				{
					_filesQueued.TryAdd(filePath, currentVersion);
					PendingFilesManager.Instance.ReceiveFile(currentVersion);
				}
			}
			catch (Exception ex)
			{
				Log.Fatal(ex, "WATCH_FOLDER_TRY_QUEUE_FOR_UPLOAD_ERROR");
			}
		}

		private bool WatchFolderIsValidDirectory()
		{
			return !string.IsNullOrEmpty(SettingsManager.Instance.WatchFolderPath)
				&& Directory.Exists(SettingsManager.Instance.WatchFolderPath);
		}

		private IEnumerable<string> GetWatchableFilesInWatchFolder()
		{
			// Lists only top-level files, keeping those that pass FileUtilities.FileHasName, are
			// not hidden, and are accepted by the platform FileManager.
			return Directory
				.GetFiles(SettingsManager.Instance.WatchFolderPath)
				.Where(
					i => FileUtilities.FileHasName(i)
					&& !new FileInfo(i).Attributes.HasFlag(FileAttributes.Hidden)
					&& FileManager.Instance.IsWatchableFileOnPlatform(i)
				);
		}
	}
}
