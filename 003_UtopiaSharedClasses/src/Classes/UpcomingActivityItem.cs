using System;
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Contains the information about an activity that is to be completed.
    /// </summary>
    public class UpcomingActivityItem : ActivityNodeItem
    {
        /// <summary>
        /// The protection level of the activity.
        /// </summary>
        [JsonProperty("protectionLevel")]
        public ProtectionLevelEnum ProtectionLevel { get; set; }

        /// <summary>
        /// True if this activity has failed.
        /// </summary>
        [JsonProperty("failed")]
        public bool Failed { get; set; }

        /// <summary>
        /// The type of action that can currently be taken for this activity.
        /// </summary>
        [JsonProperty("action")]
        public TriggerActionEnum Action { get; set; }
    }
}
