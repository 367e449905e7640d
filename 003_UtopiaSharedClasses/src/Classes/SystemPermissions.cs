/*
 * Groups one SystemPermission value per administrative area of an account, each mapped to its own
 * camel-case JSON key by Newtonsoft.Json. Every area is a separate reference that starts as null.
 * A payload that leaves out an area therefore yields null rather than a default permission, so
 * callers must check before reading it.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class SystemPermissions
    {
        [JsonProperty("users")]
        public SystemPermission Users { get; set; }

        [JsonProperty("guests")]
        public SystemPermission Guests { get; set; }

        [JsonProperty("groups")]
        public SystemPermission Groups { get; set; }

        [JsonProperty("profiles")]
        public SystemPermission Profiles { get; set; }

        [JsonProperty("nodeManagement")]
        public SystemPermission NodeManagement { get; set; }

        [JsonProperty("templates")]
        public SystemPermission Templates { get; set; }

        [JsonProperty("systemSettings")]
        public SystemPermission SystemSettings { get; set; }

        [JsonProperty("nodePermissionOverride")]
        public SystemPermission NodePermissionOverride { get; set; }

        [JsonProperty("licenseManagement")]
        public SystemPermission LicenseManagement { get; set; }

        [JsonProperty("retentionAdmin")]
        public SystemPermission RetentionAdmin { get; set; }

        /// <summary>
        /// NodeExchange and NodeExchangeManagement are distinct keys, so use and management are
        /// granted separately; Workflow, ESignature and AccessLinks follow the same split.
        /// </summary>
        [JsonProperty("nodeExchange")]
        public SystemPermission NodeExchange { get; set; }

        [JsonProperty("nodeExchangeManagement")]
        public SystemPermission NodeExchangeManagement { get; set; }

        [JsonProperty("salesForceManagement")]
        public SystemPermission SalesForceManagement { get; set; }

        [JsonProperty("workflow")]
        public SystemPermission Workflow { get; set; }

        [JsonProperty("workflowManagement")]
        public SystemPermission WorkflowManagement { get; set; }

        [JsonProperty("auditLogManagement")]
        public SystemPermission AuditLogManagement { get; set; }

        [JsonProperty("retentionUnlock")]
        public SystemPermission RetentionUnlock { get; set; }

        /// <summary>
        /// The JSON key keeps a lowercase leading e to match the camel-case pattern of the other
        /// keys.
        /// </summary>
        [JsonProperty("eSignatureManagement")]
        public SystemPermission ESignatureManagement { get; set; }

        [JsonProperty("eSignature")]
        public SystemPermission ESignature { get; set; }

        [JsonProperty("accessLinksManagement")]
        public SystemPermission AccessLinksManagement { get; set; }

        [JsonProperty("accessLinksUsage")]
        public SystemPermission AccessLinksUsage { get; set; }

        [JsonProperty("reporting")]
        public SystemPermission Reporting { get; set; }

        /// <summary>
        /// AccountID is the only member that is not a permission; as an int it reads as 0 when the
        /// key is missing.
        /// </summary>
        [JsonProperty("accountID")]
        public int AccountID { get; set; }
    }
}
