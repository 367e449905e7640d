/*
 * Asks for a password operation on one file node, carrying the current and new passwords and the
 * kind of operation to perform.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class FilePasswordOperation
    {
        [JsonProperty("nodeID")]
        public long NodeID { get; set; }

        /// <summary>
        /// Both passwords are plain strings; which of them an operation uses depends on Operation.
        /// </summary>
        [JsonProperty("currentPassword")]
        public string CurrentPassword { get; set; }

        [JsonProperty("newPassword")]
        public string NewPassword { get; set; }

        [JsonProperty("operation")]
        public FilePasswordOperationEnum Operation { get; set; }
    }
}
