/*
 * Pairs a user ID with the time that user accepted.
 */
using Newtonsoft.Json;
using System;

namespace UtopiaSharedClasses.Classes
{
    public class ZalbeliaReportingAcceptedUser
    {
        [JsonProperty("userId")]
        public long UserId { get; set; }
        /// <summary>
        /// With no JsonProperty, Newtonsoft.Json uses the name DateAccepted as the JSON key.
        /// </summary>
        public DateTime DateAccepted { get; set; }
    }
}
