/*
 * One audit log entry. It records who acted (user, and optionally another user it was generated
 * by, with display names), through which client application and IP address, what kind of item and
 * action were involved, and when. It also carries flags for batch entries and extra details, plus
 * the lists of node and role ids the entry touches. The class only holds these values for JSON
 * exchange, with camelCase property names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class AuditLog
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("accountId")]
        public int AccountId { get; set; }

        [JsonProperty("userId")]
        public long UserId { get; set; }

        /// <summary>
        /// Nullable, so an entry can leave the generating user unset instead of storing a zero id.
        /// </summary>
        [JsonProperty("generatedByUserID")]
        public long? GeneratedByUserID { get; set; }

        [JsonProperty("userDisplayName")]
        public string UserDisplayName { get; set; }

        [JsonProperty("generatedByUserDisplayName")]
        public string GeneratedByUserDisplayName { get; set; }

        [JsonProperty("clientApplicationID")]
        public string ClientApplicationID { get; set; }

        [JsonProperty("clientApplication")]
        public string ClientApplication { get; set; }

        [JsonProperty("itemType")]
        public SystemTypeEnum ItemType { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("action")]
        public SystemActionEnum Action { get; set; }

        [JsonProperty("actionName")]
        public string ActionName { get; set; }

        /// <summary>
        /// Serialized through DateUtcConverter, like the other date fields in these classes that
        /// carry this attribute.
        /// </summary>
        [JsonProperty("date")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime Date { get; set; }
        
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Nullable bool, so null is a third state that a reader must handle apart from true and
        /// false.
        /// </summary>
        [JsonProperty("systemGenerated")]
        public bool? SystemGenerated { get; set; }

        [JsonProperty("ipAddress")]
        public string IpAddress { get; set; }

        [JsonProperty("isBatchAuditLog")]
        public bool IsBatchAuditLog { get; set; }

        [JsonProperty("hasDetails")]
        public bool HasDetails { get; set; }

        /// <summary>
        /// Either list can be null after deserialization when the JSON omits it, so readers should
        /// check before enumerating.
        /// </summary>
        [JsonProperty("nodeIds")]
        public List<long> NodeIDs { get; set; }

        [JsonProperty("roleIds")]
        public List<long> RoleIDs { get; set; }
    }
}
