/*
 * Models the accounts an authenticated user can act in, each tying a user and a role to an
 * account, with an access token, system permissions and an identifier.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Pairs one AuthAccount with a list of AuthAccount values in a single payload.
    /// </summary>
    public class SelectAuthAccounts
    {
        [JsonProperty("authAccount")]
        public AuthAccount AuthAccount { get; set; }

        [JsonProperty("authAccounts")]
        public List<AuthAccount> AuthAccounts { get; set; }
    }

    public class AuthAccount
    {
        [JsonProperty("userID")]
        public long UserID { get; set; }

        [JsonProperty("roleID")]
        public long RoleID { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        [JsonProperty("accountName")]
        public string AccountName { get; set; }

        [JsonProperty("userType")]
        public string UserType { get; set; }

        [JsonProperty("accessToken")]
        public Guid AccessToken { get; set; }

        [JsonProperty("systemPermissions")]
        public SystemPermissions SystemPermissions { get; set; }

        [JsonProperty("identifier")]
        public Guid Identifier { get; set; }
    }
}
