/*
 * Request body naming a source ID and a new group name for a permission transfer.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class TransferPermissionsRequest
    {
        [JsonProperty("sourceId")]
        public int SourceId { get; set; }

        [JsonProperty("newGroupName")]
        public string NewGroupName { get; set; }
    }
}
