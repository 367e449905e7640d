/*
 * Collects files added and removed from any thread in two concurrent queues and hands them to
 * subscribers in batches once a second. A background loop drains both queues on each tick and
 * raises one event for each non-empty batch. The loop is started when the session authenticates
 * and cancelled on logout or on a new login. Because the session events are hooked in the
 * constructor, the instance must exist before login for the loop to start.
 */
using SharedLogic.Classes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SharedLogic.Managers
{
    public class PendingFilesManager
    {
        private const int UI_UPDATE_DELAY_IN_MS = 1000;

        /// <summary>
        /// Only the background loop drains these queues; enqueuing never raises an event itself, so
        /// subscribers learn of a file on the next tick.
        /// </summary>
        private readonly ConcurrentQueue<FileItem> _filesToRemoveQueue = new ConcurrentQueue<FileItem>();
        private readonly ConcurrentQueue<FileItem> _pendingFilesQueue = new ConcurrentQueue<FileItem>();

        private CancellationTokenSource uiCancellationTokenSource;
        private Task UIUpdateTask;
        private static PendingFilesManager _instance;

        private PendingFilesManager()
        {
            SessionManager.Instance.OnAuthenticated += OnAuthenticated;
            SessionManager.Instance.OnLogout += OnLogout;
        }

        public static PendingFilesManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new PendingFilesManager();

                return _instance;
            }
        }

        public event EventHandler<IEnumerable<FileItem>> OnFilesRecieved;
        public event EventHandler<IEnumerable<FileItem>> OnFilesRemoved;

        public void ReceiveFile(FileItem fileItem)
        {
            ReceiveFiles(new FileItem[]{ fileItem});
        }

        public void ReceiveFiles(IEnumerable<FileItem> fileItems)
        {
            foreach(var fileItem in fileItems)
            {
                _pendingFilesQueue.Enqueue(fileItem);
            }
        }

        public void RemoveFile(FileItem fileItem)
        {
            RemoveFiles(new FileItem[] { fileItem });
        }

        public void RemoveFiles(IEnumerable<FileItem> fileItems)
        {
            foreach (var fileItem in fileItems)
            {
                _filesToRemoveQueue.Enqueue(fileItem);
            }
        }

        private void OnAuthenticated()
        {
            // The old loop is cancelled before the new token source and loop are made, so after a
            // repeated login the earlier loop stops at its next check.
            StopUIUpdateTask();

            uiCancellationTokenSource = new CancellationTokenSource();
            UIUpdateTask = Task.Run(async () => 
            {
                await ProcessUIUpdatesAsync(uiCancellationTokenSource.Token);
            }, uiCancellationTokenSource.Token);

        }

        private void OnLogout()
        {
            StopUIUpdateTask();
        }

        private void StopUIUpdateTask()
        {
            if (UIUpdateTask != null && uiCancellationTokenSource != null)
            {
                uiCancellationTokenSource.Cancel();
            }
        }

        private async Task ProcessUIUpdatesAsync(CancellationToken cancellationToken)
        {
            // Cancellation is checked only between ticks, so a cancelled loop can finish one more
            // delay before it exits. Items queued while the session is not authenticated stay in
            // their queues until it is.
            while (!cancellationToken.IsCancellationRequested)
            {
                if (SessionManager.Instance.IsAuthenticated)
                {
                    // Removals are reported before additions within a tick, so a file queued for
                    // both in the same second is reported as removed and then as received.
                    NotifyItemsToRemove();
                    NotifyEnqueuedItems();
                }

                await Task.Delay(UI_UPDATE_DELAY_IN_MS);
            }
        }

        private void NotifyEnqueuedItems()
        {
            List<FileItem> fileItems = new List<FileItem>();
            // Each drain moves everything present at that moment into one list. The events are
            // raised from the Task.Run loop, so handlers run on a thread-pool thread, not a UI
            // thread.
            while (_pendingFilesQueue.TryDequeue(out FileItem item))
            {
                fileItems.Add(item);
            }

            if (fileItems.Count > 0)
                OnFilesRecieved?.Invoke(this, fileItems);
        }

        private void NotifyItemsToRemove()
        {
            List<FileItem> fileItems = new List<FileItem>();
            while (_filesToRemoveQueue.TryDequeue(out FileItem item))
            {
                fileItems.Add(item);
            }

            if (fileItems.Count > 0)
                OnFilesRemoved?.Invoke(this, fileItems);
        }
    }
}
