/*
 * Holds an authenticated flag and an authentication URL string, each under a camel-case JSON key.
 */
namespace UtopiaSharedClasses.Classes.eSignature
{
    using Newtonsoft.Json;

    public class RightSignatureAuthenticationResponse
    {
        [JsonProperty("isAuthenticated")]
        public bool IsAuthenticated { get; set; }

        [JsonProperty("authenticationUrl")]
        public string AuthenticationUrl { get; set; }

    }
}
