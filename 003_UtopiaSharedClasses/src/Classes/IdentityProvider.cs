/*
 * Pairs an identity provider's display name with the id of its SAML configuration.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class IdentityProvider
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("samlConfigurationId")]
        public int SamlConfigurationId { get; set; }
    }
}
