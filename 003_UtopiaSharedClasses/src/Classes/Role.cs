/*
 * Describes an account-scoped role record for JSON exchange through Newtonsoft.Json. The
 * MemberOfRoles and RoleMembers lists hold further Role objects, so one instance can carry nested
 * membership in both directions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class Role
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        /// <summary>
        /// Nullable, so a role with no linked user carries null here rather than 0.
        /// </summary>
        [JsonProperty("userID")]
        public long? UserID { get; set; }

        [JsonProperty("profileID")]
        public int? ProfileID { get; set; }

        [JsonProperty("roleType")]
        public RoleEnum RoleType { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("hasLicense")]
        public bool HasLicense { get; set; }

        /// <summary>
        /// Starts as null and stays null when the JSON omits the key, as do the three lists below,
        /// so check before reading.
        /// </summary>
        [JsonProperty("systemPermissions")]
        public SystemPermissions SystemPermissions { get; set; }

        [JsonProperty("memberOfRoles")]
        public List<Role> MemberOfRoles { get; set; }

        [JsonProperty("roleMembers")]
        public List<Role> RoleMembers { get; set; }

        [JsonProperty("profileItems")]
        public List<ProfileItem> ProfileItems { get; set; }

        [JsonProperty("securityPolicyID")]
        public int? SecurityPolicyID { get; set; }

        [JsonProperty("roleManagerID")]
        public long? RoleManagerID { get; set; }

        /// <summary>
        /// JsonIgnore keeps the password out of both serialized output and deserialized input, so
        /// it can only be set in code.
        /// </summary>
        [JsonIgnore]
        public string Password { get; set; }

        [JsonProperty("anonymous")]
        public bool Anonymous { get; set; }

        [JsonProperty("includeInSalesforceMapping")]
        public bool IncludeInSalesforceMapping { get; set; }
    }
}
