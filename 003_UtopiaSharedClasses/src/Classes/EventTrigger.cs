/*
 * Trigger subtype holding the system events it reacts to and its watermark settings; the converter
 * on Trigger creates it when triggerType is Event.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class EventTrigger : Trigger
    {
        [JsonProperty("triggerEvents")]
        public List<TriggerEvent> TriggerEvents { get; set; }

        [JsonProperty("watermarkOptions")]
        public WatermarkOptions WatermarkOptions { get; set; }
    }
}
