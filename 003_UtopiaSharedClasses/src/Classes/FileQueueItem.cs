/*
 * Tracks one file in a processing queue. It holds the file's node, account and file info, when it
 * was queued, its current and previous status, the tries it has left and its last error.
 */
using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class FileQueueItem
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("nodeID")]
        public long NodeID { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        [JsonProperty("fileInfoID")]
        public long FileInfoID { get; set; }

        [JsonProperty("queuedOn")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime QueuedOn { get; set; }

        [JsonProperty("currentStatus")]
        public FileQueueStatusEnum CurrentStatus { get; set; }

        /// <summary>
        /// PreviousStatus is nullable, so an item can carry no earlier status, while the
        /// non-nullable CurrentStatus always holds a value.
        /// </summary>
        [JsonProperty("previousStatus")]
        public FileQueueStatusEnum? PreviousStatus { get; set; }

        [JsonProperty("fileName")]
        public string FileName { get; set; }

        /// <summary>
        /// A counter of remaining tries; this class stores it but never changes it.
        /// </summary>
        [JsonProperty("tryCountRemaining")]
        public int TryCountRemaining { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }
    }

}
