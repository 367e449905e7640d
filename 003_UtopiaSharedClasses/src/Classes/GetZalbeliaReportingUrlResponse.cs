/*
 * Carries a single URL string read from the "url" JSON key.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class GetZalbeliaReportingUrlResponse
    {
        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
