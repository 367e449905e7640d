using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// One feature the account has.
    /// </summary>
    public class AccountFeature
    {
        [JsonProperty("featureType")]
        public AccountFeatureEnum FeatureType { get; set; }
    }
}
