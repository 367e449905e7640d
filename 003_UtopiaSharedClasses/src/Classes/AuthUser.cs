/*
 * Holds an authenticated user's session data as serialized to and from JSON: the account and user
 * IDs, the issued tokens, the user type, and the role and permission details. Newtonsoft maps each
 * property to the camelCase name in its attribute.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class AuthUser
    {
        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        [JsonProperty("userID")]
        public long UserID { get; set; }

        [JsonProperty("accessToken")]
        public Guid AccessToken { get; set; }

        /// <summary>
        /// Nullable, so this token can be absent or null in the JSON, unlike AccessToken, which is
        /// a non-nullable Guid and always holds a value.
        /// </summary>
        [JsonProperty("refreshToken")]
        public Guid? RefreshToken { get; set; }

        [JsonProperty("mfaToken")]
        public Guid? MfaToken { get; set; }

        [JsonProperty("userType")]
        public RoleEnum UserType { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("systemPermissions")]
        public SystemPermissions SystemPermissions { get; set; }

        [JsonProperty("multipleAccounts")]
        public bool MultipleAccounts { get; set; }

        [JsonProperty("userRoles")]
        public List<Role> UserRoles { get; set; }

        [JsonProperty("roleToAccountFeatures")]
        public List<RoleToAccountFeature> RoleToAccountFeatures { get; set; }

        /// <summary>
        /// Nullable, so null leaves the external authentication type unset.
        /// </summary>
        [JsonProperty("eSigProduct")]
        public ExternalAuthenticationTypeEnum? ESigProduct { get; set; }
    }
}
