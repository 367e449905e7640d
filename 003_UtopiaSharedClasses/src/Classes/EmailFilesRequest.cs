/*
 * Asks for files, named by their node IDs, to be emailed to a list of addresses with a subject and
 * body.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class EmailFilesRequest
    {
        /// <summary>
        /// Nullable, so a request may name no email setting.
        /// </summary>
        [JsonProperty("emailSettingID")]
        public int? EmailSettingID { get; set; }

        [JsonProperty("to")]
        public List<string> To { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("fileNodeIDs")]
        public List<long> FileNodeIDs { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }
    }
}
