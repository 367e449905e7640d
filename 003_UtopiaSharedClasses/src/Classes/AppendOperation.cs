/*
 * Append request built from two AppendNode values, a destination and the node to add. Flags mark
 * whether the appended node is deleted and whether the content is prepended, and a comment is
 * carried for the file version.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class AppendOperation
    {
        [JsonProperty("destNode")]
        public AppendNode DestNode { get; set; }

        [JsonProperty("appendNode")]
        public AppendNode AppendNode { get; set; }

        [JsonProperty("deleteAppendedNode")]
        public bool DeleteAppendedNode { get; set; }

        [JsonProperty("isPrependOperation")]
        public bool IsPrependOperation { get; set; }

        [JsonProperty("fileVersionComment")]
        public string FileVersionComment { get; set; }
    }
}
