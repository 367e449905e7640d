/*
 * One entry in an EventTrigger's event list: an ID and the system action it refers to.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class TriggerEvent
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("triggerEventAction")]
        public SystemActionEnum TriggerEventAction { get; set; }
    }
}
