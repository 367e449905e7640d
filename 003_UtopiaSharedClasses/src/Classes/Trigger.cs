/*
 * Base trigger model shared by time and event triggers. It holds the ID, the trigger and action
 * types, the applied date, info entries, the action node, lock and protection settings, the node
 * it was inherited from, a change reason and the account. The nested converter reads triggerType
 * from the raw JSON object and picks whether to build a TimeTrigger, an EventTrigger or a plain
 * Trigger.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Because the converter is attached to the base class, every property declared as Trigger,
    /// such as NodeTrigger.Trigger, is read through TriggerConverter.
    /// </summary>
    [JsonConverter(typeof(TriggerConverter))]
    public class Trigger
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("triggerType")]
        public TriggerTypeEnum TriggerType { get; set; }

        [JsonProperty("actionType")]
        public TriggerActionEnum ActionType { get; set; }

        [JsonProperty("dateApplied")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime DateApplied { get; set; }

        [JsonProperty("triggerInfoes")]

        public List<TriggerInfo> TriggerInfoes { get; set; }

        [JsonProperty("triggerActionNode")]

        public Node TriggerActionNode { get; set; }

        [JsonProperty("isLocked")]

        public bool IsLocked { get; set; }

        [JsonProperty("protectionLevel")]
        public ProtectionLevelEnum ProtectionLevel { get; set; }

        [JsonProperty("inheritedFromNodeId")]
        public long? InheritedFromNodeId { get; set; }

        [JsonProperty("changeReasonID")]
        public int? ChangeReasonID { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        public Trigger()
        {
        }
        /// <summary>
        /// Private and nested, so it is reachable only through the JsonConverter attribute above.
        /// </summary>
        private class TriggerConverter : JsonCreationConverter<Trigger>
        {
            /// <summary>
            /// triggerType is read as an int and cast to the enum, so the JSON must carry the
            /// enum's number, not its name.
            /// </summary>
            protected override Trigger Create(Type objectType, JObject jObject)
            {
                // A generic class that reads the triggerType to determine how to create deserialize certain triggers

                var triggerType = (TriggerTypeEnum)jObject.Value<int>("triggerType");

                // For example, a triggerType equal to the Event member yields a new, empty
                // EventTrigger; Time yields a TimeTrigger.
                switch (triggerType)
                {
                    case TriggerTypeEnum.Time:
                        return new TimeTrigger();

                    case TriggerTypeEnum.Event:
                        return new EventTrigger();

                    // Any other type value still produces an object: a base Trigger with only the
                    // shared properties.
                    default:
                        return new Trigger();
                }
            }
        }
    }
}
