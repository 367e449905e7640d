/*
 * Describes a checked-out file for display: the node, who checked it out and when, its path, and
 * an optional Office 365 client lock with its time.
 */
using System;
using Newtonsoft.Json;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class CheckedOutFile
    {
        [JsonProperty("node")]
        public Node Node { get; set; }

        [JsonProperty("checkedOutBy")]
        public string CheckedOutBy { get; set; }

        [JsonProperty("checkedOutOn")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime CheckedOutOn { get; set; }

        [JsonProperty("path")]
        public string Path { get; set; }

        [JsonProperty("o365ClientLock")]
        public string O365ClientLock { get; set; }

        /// <summary>
        /// Unlike CheckedOutOn, this date has no DateUtcConverter attribute and is nullable, so it
        /// uses Json.NET's default date handling and may be absent.
        /// </summary>
        [JsonProperty("o365ClientLockedOn")]
        public DateTime? O365ClientLockedOn { get; set; }
    }
}
