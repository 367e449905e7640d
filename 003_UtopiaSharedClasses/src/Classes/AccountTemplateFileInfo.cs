/*
 * Describes one file of an account template as JSON: the node it belongs to, a length, and the
 * file data held as a list of strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class AccountTemplateFileInfo
    {
        [JsonProperty("nodeId")]
        public long NodeId { get; set; }

        [JsonProperty("length")]
        public long Length { get; set; }

        [JsonProperty("fileData")]
        public List<string> FileData { get; set; }
    }
}
