/*
 * Thumbnail payload: the content as a Base64 string, plus a flag saying whether the source has a
 * password.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class ThumbnailResponse
    {
        [JsonProperty("hasPassword")]
        public bool HasPassword { get; set; }

        [JsonProperty("base64Content")]
        public string Base64Content { get; set; }
    }
}
