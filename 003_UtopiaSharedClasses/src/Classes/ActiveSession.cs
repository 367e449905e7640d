/*
 * Serializable record of one session that links a session id to the role holding it, the client
 * application used and the IP address, each under a camelCase JSON name.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class ActiveSession
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("roleID")]
        public long RoleID { get; set; }

        [JsonProperty("roleName")]
        public string RoleName { get; set; }

        [JsonProperty("clientApplication")]
        public ClientApplication Application { get; set; }

        [JsonProperty("ipAddress")]
        public string IpAddress { get; set; }
    }
}
