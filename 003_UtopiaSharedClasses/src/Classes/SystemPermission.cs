/*
 * Describes one system permission for JSON: a name, a description, an enabled flag and an optional
 * AccountFeatureEnum it depends on.
 */
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class SystemPermission
    {
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("description")]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// Nullable, so a permission can depend on no account feature.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("requiredAccountFeature")]
        public AccountFeatureEnum? RequiredAccountFeature { get; set; }
    }
}
