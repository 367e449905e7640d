/*
 * Details of an outgoing API callout for one account: the target URL, the method, and the system
 * type and entity id the call concerns, each serialized under a camelCase name.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class ApiCalloutDetails
    {
        [JsonProperty("accountId")]
        public int AccountId { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }

        [JsonProperty("method")]
        public ApiCalloutMethodEnum Method { get; set; }

        [JsonProperty("systemType")]
        public SystemTypeEnum SystemType { get; set; }

        [JsonProperty("entityId")]
        public string EntityId { get; set; }
    }
}
