using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// One external cloud-storage sign-in option as shown to the user. IsAuthenticated and
    /// AuthenticationUrl are set independently; nothing here ties one to the other.
    /// </summary>
    public class ExternalOAuthentication
    {
        /// <summary>
        /// Type of external Authentication (Dropbox, OneDrive etc.)
        /// </summary>
        [JsonProperty("authenticationType")]
        public ExternalAuthenticationTypeEnum AuthenticationType { get; set; }
        /// <summary>
        /// Name of External Authentication
        /// </summary>
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }
        /// <summary>
        /// Whether account is already authenticated
        /// </summary>
        [JsonProperty("isAuthenticated")]
        public bool IsAuthenticated { get; set; }
        /// <summary>
        /// Url to external authentication page
        /// </summary>
        [JsonProperty("authenticationUrl")]
        public string AuthenticationUrl { get; set; }
        /// <summary>
        /// Url to external authenticator logo
        /// </summary>
        [JsonProperty("logoUrl")]
        public string LogoUrl { get; set; }
    }
}
