/*
 * Trigger subtype for time-based actions. It holds a delay or a computed expiration date, a
 * message, optional advance notice in days, failed and recurring flags, the date it was applied to
 * the node, and a filter. The converter on Trigger creates it when triggerType is Time.
 */
using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Classes.eSignature;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class TimeTrigger : Trigger
    {
        [JsonProperty("timeToTrigger")]
        public TimeSpan? TimeToTrigger { get; set; }

        /// <summary>
        /// Nullable and passed through DateUtcConverter, the same converter used for
        /// DateAppliedToNode and for the base class's DateApplied.
        /// </summary>
        [JsonProperty("calculatedExpirationDate")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime? CalculatedExpirationDate { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Nullable, so leaving out the key means no advance notice is set, which is different from
        /// zero days.
        /// </summary>
        [JsonProperty("preActionNotificationTimeSpanInDays")]
        public int? PreActionNotificationTimeSpanInDays { get; set; }

        [JsonProperty("failed")]
        public bool Failed { get; set; }

        [JsonProperty("dateAppliedToNode")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime DateAppliedToNode { get; set; }

        [JsonProperty("filterItem")]
        public FilterItem FilterItem { get; set; }

        [JsonProperty("isRecurring")]
        public bool IsRecurring { get; set; }
    }
}
