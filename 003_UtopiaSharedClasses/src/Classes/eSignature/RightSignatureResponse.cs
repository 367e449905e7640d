/*
 * Carries a trial-expired flag, an error string and a document URL, each mapped to a camel-case
 * JSON key.
 */
namespace UtopiaSharedClasses.Classes.eSignature
{
    using Newtonsoft.Json;

    public class RightSignatureResponse
    {
        [JsonProperty("isTrialExpired")]
        public bool IsTrialExpired { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("documentUrl")]
        public string DocumentUrl { get; set; }
    }
}
