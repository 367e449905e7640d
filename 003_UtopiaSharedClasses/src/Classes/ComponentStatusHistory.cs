using System;
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// One health check-in. Its Id is a string while ComponentStatusId is a long matching
    /// ComponentStatus.Id.
    /// </summary>
    public class ComponentStatusHistory
    {
        /// <summary>
        /// Gets or sets the id of the status history
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the parent id of the component status
        /// </summary>
        [JsonProperty("componentStatusId")]
        public long ComponentStatusId { get; set; }

        /// <summary>
        /// Gets or sets the last time the component checked in
        /// </summary>
        [JsonProperty("lastHealthyCheckIn")]
        public DateTime CheckInTime { get; set; }

        /// <summary>
        /// Gets or sets the component status
        /// </summary>
        [JsonProperty("status")]
        public ComponentStatusHistoryEnum Status { get; set; }

        /// <summary>
        /// Gets or sets the last fatal error the component had
        /// </summary>
        [JsonProperty("lastFatalErrorMessage")]
        public string LastFatalErrorMessage { get; set; }
    }
}
