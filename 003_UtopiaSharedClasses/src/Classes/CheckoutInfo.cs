/*
 * Check-in/check-out messages keyed by node id. An operation request carries the node and the
 * operation, and a notification adds an optional role id. CheckoutInfo records which role holds a
 * checkout, when it was taken, and any Office 365 client lock.
 */
using System;
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class FileCheckInOutOperation
    {
        [JsonProperty("nodeID")]
        public long NodeID { get; set; }

        [JsonProperty("operation")]
        public Enums.CheckInOutOperationEnum Operation { get; set; }
    }

    public class FileCheckInOutNotification
    {
        [JsonProperty("nodeID")]
        public long NodeID { get; set; }

        [JsonProperty("operation")]
        public Enums.CheckInOutOperationEnum Operation { get; set; }

        /// <summary>
        /// Nullable, so a notification may omit the role.
        /// </summary>
        [JsonProperty("roleID")]
        public long? RoleID { get; set; }
    }

    public class CheckoutInfo
    {
        [JsonProperty("nodeId")]
        public long NodeId { get; set; }

        [JsonProperty("checkedOutByRoleID")]
        public long CheckedOutByRoleID { get; set; }

        /// <summary>
        /// CheckoutInfo identifies the holder by role id, whereas CheckedOutFile uses a display
        /// string. Its date also carries no DateUtcConverter attribute, unlike
        /// CheckedOutFile.CheckedOutOn.
        /// </summary>
        [JsonProperty("checkedOutOn")]
        public DateTime CheckedOutOn { get; set; }

        [JsonProperty("o365ClientLock")]
        public string O365ClientLock { get; set; }

        [JsonProperty("o365ClientLockedOn")]
        public DateTime? O365ClientLockedOn { get; set; }
    }
}
