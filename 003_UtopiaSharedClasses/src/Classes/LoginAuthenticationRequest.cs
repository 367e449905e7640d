/*
 * Adds user name and password fields to the base AuthenticationRequest, serialized under the
 * camelCase JSON names given.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class LoginAuthenticationRequest : AuthenticationRequest
    {
        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }
    }
}
