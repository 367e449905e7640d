/*
 * Holds a link status enum and the linked node's ID string, each mapped to a camel-case JSON key.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class NodeLinkResponse
    {
        [JsonProperty("status")]
        public NodeLinkStatusEnum Status { get; set; }

        [JsonProperty("linkedNodeID")]
        public string LinkedNodeID { get; set; }
    }
}
