/*
 * Batches NodeModel property changes and, about once per second on a background loop, passes the
 * changed models to OnNodesUpdated subscribers. TrackModel subscribes the change handler, which
 * files each sender by Id; the loop drains that dictionary. The loop starts when the single static
 * instance is built and ends once Dispose cancels its token.
 */
using SharedLogic.Classes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;

namespace SharedLogic.Managers
{
    public class NodeChangesManager : IDisposable
    {
        public static NodeChangesManager Instance { get; private set; } = new NodeChangesManager();

        public event Action<IEnumerable<NodeModel>> OnNodesUpdated = (e) => { };

        private Task UIUpdateTask;
        private ConcurrentDictionary<string, NodeModel> itemsToUpdateUI = new ConcurrentDictionary<string, NodeModel>();

        private CancellationTokenSource uiCancellationTokenSource = new CancellationTokenSource();

        private NodeChangesManager()
        {
            UIUpdateTask = Task.Run(async () =>
            {
                await ProcessUIUpdatesAsync();
            });
        }

        public void TrackModels(IEnumerable<NodeModel> models)
        {
            foreach(var model in models)
            {
                TrackModel(model);
            }
        }

        public void TrackModel(NodeModel model)
        {
            model.PropertyChanged += Model_PropertyChanged;
        }

        public void Dispose()
        {
            uiCancellationTokenSource.Cancel();
        }

        private async Task ProcessUIUpdatesAsync()
        {
            while (!uiCancellationTokenSource.IsCancellationRequested)
            {
                var pendingUpdates = new List<NodeModel>();
                // Keys are copied first and each is removed before use, so the dictionary can keep
                // taking changes during the drain; a key added after the copy waits for the next
                // pass.
                foreach (var key in itemsToUpdateUI.Keys.ToList())
                {
                    if (itemsToUpdateUI.TryRemove(key, out NodeModel model))
                        pendingUpdates.Add(model);
                }

                if (pendingUpdates.Count > 0)
                {
                    // Subscribers run on this background thread.
                    OnNodesUpdated?.Invoke(pendingUpdates);
                }

                // The delay ignores the token, so stopping can lag by up to a second.
                await Task.Delay(1000);
            }
        }

        //Most be thread safe, and not do more then nessessary
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var changedModel = sender as NodeModel;
            // TryAdd keeps one entry per Id until the next drain, so repeated changes collapse
            // into one update.
            itemsToUpdateUI.TryAdd(changedModel.Id, changedModel);
        }
    }
}
