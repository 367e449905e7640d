/*
 * Links a node ID to a trigger and to how that trigger is inherited.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class NodeTrigger
    {
        [JsonProperty("nodeId")]
        public long NodeId { get; set; }

        /// <summary>
        /// Trigger has its own class-level converter that checks triggerType, so a Time or Event
        /// trigger here is read as that subclass.
        /// </summary>
        [JsonProperty("trigger", ItemTypeNameHandling = TypeNameHandling.Objects)]
        public Trigger Trigger { get; set; }

        [JsonProperty("inheritanceBehavior")]
        public InheritanceEnum InheritanceBehavior { get; set; }
    }
}
