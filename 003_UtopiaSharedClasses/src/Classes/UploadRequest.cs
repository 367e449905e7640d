/*
 * Asks to upload Length bytes to a node, with an existing identifier and a comment, all under
 * camelCase JSON names.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class UploadRequest
    {
        /// <summary>
        /// NodeID is a string here, while most other classes in this namespace hold node IDs as
        /// long.
        /// </summary>
        [JsonProperty("nodeID")]
        public string NodeID { get; set; }

        [JsonProperty("existingIdentifier")]
        public string ExistingIdentifier { get; set; }

        [JsonProperty("length")]
        public long Length { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }
    }
}
