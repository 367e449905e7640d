/*
 * Describes a request sent to recipients to supply documents. It records who created the request
 * and when, its subject and message, its expiry, the recipient roles, the node that receives
 * uploads, the attachment nodes and the containers that define each requested slot. Both dates
 * pass through DateUtcConverter on JSON read and write, and every property has a camelCase JSON
 * name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class DocumentRequest
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        [JsonProperty("createdByUserID")]
        public long CreatedByUserID { get; set; }

        [JsonProperty("createdByUserName")]
        public string CreatedByUserName { get; set; }

        [JsonProperty("createdOn")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime CreatedOn { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// DaysTillExpiration and CalculatedExpirationDate are both nullable, plain settable
        /// values; this class does not compute the date from the day count, so a caller must keep
        /// them consistent.
        /// </summary>
        [JsonProperty("daysTillExpiration")]
        public int? DaysTillExpiration { get; set; }

        [JsonProperty("calculatedExpirationDate")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime? CalculatedExpirationDate { get; set; }

        [JsonProperty("notifyOnCompletion")]
        public bool NotifyOnCompletion { get; set; }

        [JsonProperty("completed")]
        public bool Completed { get; set; }

        [JsonProperty("isTemplate")]
        public bool IsTemplate { get; set; }

        [JsonProperty("recipientRoles")]
        public List<Role> RecipientRoles { get; set; }

        [JsonProperty("destinationNode")]
        public Node DestinationNode { get; set; }

        [JsonProperty("attachmentNodes")]
        public List<Node> AttachmentNodes { get; set; }

        [JsonProperty("documentRequestContainers")]
        public List<DocumentRequestContainer> DocumentRequestContainers { get; set; }

        [JsonProperty("createAccessLinks")]
        public bool CreateAccessLinks { get; set; }

        [JsonProperty("isAnonymous")]
        public bool IsAnonymous { get; set; }

        /// <summary>
        /// A nullable Guid, so a request may carry no access link token; CreateAccessLinks and
        /// IsAnonymous are separate flags beside it.
        /// </summary>
        [JsonProperty("accessLinkToken")]
        public Guid? AccessLinkToken { get; set; }
    }
}
