/*
 * Two observable models that raise PropertyChanged for data binding and serialize under camelCase
 * JSON names. NodeFileStatusModel tracks byte progress. NodeModel extends Node with an in-progress
 * flag and a file status, and it relays that status's change events as its own. Setters notify
 * only when the value differs. Checkout and relayed notifications carry the method names
 * "SetCheckOutInfo" and "OnFileStatusPropertyChanged" rather than property names, so listeners
 * that filter by name must match those strings.
 */
using Newtonsoft.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UtopiaSharedClasses.Classes;

namespace SharedLogic.Classes
{
    public class NodeFileStatusModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private long _bytesProcessed;
        [JsonProperty("bytesProcessed")]
        public long BytesProcessed
        {
            get { return _bytesProcessed; }
            set
            {
                // Setting 100 when the field already holds 100 raises no event.
                if (value != _bytesProcessed)
                {
                    _bytesProcessed = value;
                    OnPropertyChanged();
                }
            }
        }

        private long _sizeInBytes;
        [JsonProperty("sizeInBytes")]
        public long SizeInBytes
        {
            get { return _sizeInBytes; }
            set
            {
                if (value != _sizeInBytes)
                {
                    _sizeInBytes = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// CallerMemberName supplies the caller's name, so a setter that passes no argument reports
        /// "BytesProcessed" or "SizeInBytes".
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }

    public class NodeModel : Node, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void SetCheckOutInfo(CheckoutInfo checkOutInfo)
        {
            // There is no equality check here, so every call notifies, even when the same info is
            // passed again.
            CheckoutInfo = checkOutInfo;
            OnPropertyChanged(nameof(SetCheckOutInfo));
        }

        private bool _operationInProgress;
        [JsonProperty("operationInProgress")]
        public bool OperationInProgress
        {
            get { return _operationInProgress; }
            set
            {
                if (value != _operationInProgress)
                {
                    _operationInProgress = value;
                    OnPropertyChanged();
                }
            }
        }

        private NodeFileStatusModel _fileStatus;
        [JsonProperty("fileStatus")]
        public NodeFileStatusModel FileStatus
        {
            get { return _fileStatus; }
            set
            {
                // This is a reference comparison, so a different instance with identical values
                // still swaps the subscriptions.
                if (value != _fileStatus)
                {
                    // Unsubscribing the replaced instance keeps its later changes from firing
                    // events on this node.
                    if (_fileStatus != null)
                    {
                        _fileStatus.PropertyChanged -= OnFileStatusPropertyChanged;
                    }

                    _fileStatus = value;

                    if (_fileStatus != null)
                    {
                        _fileStatus.PropertyChanged += OnFileStatusPropertyChanged;
                    }

                    OnPropertyChanged();
                }
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnFileStatusPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every inner change is reported under one name, so which status property changed is
            // not passed on.
            OnPropertyChanged(nameof(OnFileStatusPropertyChanged));
        }

    }
}
