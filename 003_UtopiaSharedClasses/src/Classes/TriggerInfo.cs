using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Holds key value pairs about a trigger, format of the values is based on the type of Info it is
    /// </summary>
    public class TriggerInfo
    {
        [JsonProperty("id")]
        public long Id { get; set; } //long since trigger_info could get really big

        [JsonProperty("triggerId")]
        public long TriggerId { get; set; } //long since trigger_info could get really big

        [JsonProperty("infoType")]
        public TriggerInfoEnum InfoType { get; set; }

        /// <summary>
        /// The stored value, whose format depends on InfoType, so callers must parse it by type.
        /// </summary>
        [JsonProperty("infoValue")]
        public string InfoValue { get; set; }

        /// <summary>
        /// Text shown to users, kept apart from InfoValue, which is the value the code parses.
        /// </summary>
        [JsonProperty("infoDisplayValue")]
        public string InfoDisplayValue { get; set; }
        
    }
}
