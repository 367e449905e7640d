/*
 * Describes a registered client application and its settings, such as enabled state, refresh token
 * use and a required account feature, serialized under the JSON names given by the Newtonsoft
 * attributes.
 */
using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class ClientApplication
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("website")]
        public string Website { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("organization")]
        public string Organization { get; set; }

        [JsonProperty("acceptedTermsOfUse")]
        public bool AcceptedTermsOfUse { get; set; }

        /// <summary>
        /// Held as a Guid and serialized like every other property here.
        /// </summary>
        [JsonProperty("applicationSecret")]
        public Guid ApplicationSecret { get; set; }

        [JsonProperty("isEnabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty("allowRefreshToken")]
        public bool AllowRefreshToken { get; set; }

        /// <summary>
        /// Nullable, so null leaves the required account feature type unset, while any value names
        /// one member of AccountFeatureEnum.
        /// </summary>
        [JsonProperty("requiredAccountFeatureType")]
        public AccountFeatureEnum? RequiredAccountFeatureType { get; set; }

        [JsonProperty("isImportTool")]
        public bool IsImportTool { get; set; }
    }
}
