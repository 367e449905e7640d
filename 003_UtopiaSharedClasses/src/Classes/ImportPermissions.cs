/*
 * Four permission flags for imported items, under short JSON names.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class ImportPermissions
    {
        [JsonProperty("view")]
        public bool View { get; set; }

        [JsonProperty("download")]
        public bool Download { get; set; }

        [JsonProperty("write")]
        public bool Write { get; set; }

        /// <summary>
        /// The JSON key is "del", not "delete", so a client must send and read that key.
        /// </summary>
        [JsonProperty("del")]
        public bool Delete { get; set; }
    }
}
