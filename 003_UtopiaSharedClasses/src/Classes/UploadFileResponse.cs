/*
 * Reports the progress of one upload: the node, the upload identifier, the name, the total size
 * and the bytes received so far.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class UploadFileResponse
    {
        [JsonProperty("nodeID")]
        public string NodeID { get; set; }

        [JsonProperty("uploadIdentifier")]
        public string UploadIdentifier { get; set; }

        [JsonProperty("sizeInBytes")]
        public long SizeInBytes { get; set; }

        /// <summary>
        /// Read with SizeInBytes to show progress; for example, 512 uploaded of 2048 total is a
        /// quarter done.
        /// </summary>
        [JsonProperty("uploadedBytes")]
        public long UploadedBytes { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
