/*
 * Carries the fields a client sends to authenticate through an access link token, on top of the
 * base AuthenticationRequest, under the JSON names fixed by the Newtonsoft attributes.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class AccessLinkAuthenticationRequest : AuthenticationRequest
    {
        [JsonProperty("accessLinkToken")]
        public string AccessLinkToken { get; set; }

        /// <summary>
        /// Name and email are plain strings, and nothing here requires them to be set.
        /// </summary>
        [JsonProperty("anonymousUserFirstName")]
        public string AnonymousUserFirstName { get; set; }

        [JsonProperty("anonymousUserLastName")]
        public string AnonymousUserLastName { get; set; }

        [JsonProperty("anonymousUserEmail")]
        public string AnonymousUserEmail { get; set; }
    }
}
