/*
 * Three JSON shapes for role data. RoleToAccountFeature links a Role to one AccountFeatureEnum
 * value. RoleToAccountFeatureItem groups a role ID with its list of those links.
 * RoleLastAccessedOn pairs a role ID with a last-access value.
 */
using UtopiaSharedClasses.Enums;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes

{
    public class RoleToAccountFeature
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("role")]
        public Role Role { get; set; }

        [Newtonsoft.Json.JsonProperty("accountFeature")]
        public AccountFeatureEnum AccountFeature { get; set; }
    }

    public class RoleToAccountFeatureItem
    {
        /// <summary>
        /// RoleID is a long here, while RoleToAccountFeature carries the role as a Role object with
        /// an int Id of its own.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("roleId")]
        public long RoleID { get; set; }

        [Newtonsoft.Json.JsonProperty("roleToAccountFeatures")]
        public List<RoleToAccountFeature> RoleToAccountFeatures { get; set; }
    }

    public class RoleLastAccessedOn
    {
        [Newtonsoft.Json.JsonProperty("roleId")]
        public long RoleID { get; set; }

        /// <summary>
        /// Kept as a plain string, so no DateUtcConverter or date parsing is applied to it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("lastAccessedOn")]
        public string LastAccessedOn { get; set; }
    }
}
