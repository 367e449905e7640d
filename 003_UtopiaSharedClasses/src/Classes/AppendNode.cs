/*
 * Names one node in an append request by an id that may be null, with a password and the file data
 * carried as one string.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class AppendNode
    {
        [JsonProperty("nodeId")]
        public long? NodeId { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("fileData")]
        public string FileData { get; set; }
    }
}
