/*
 * JSON response shape that carries a single shortened link, read from the shortLink key.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class FirebaseUrlShortenerResponse
    {
        #region --- Properties ---

        [JsonProperty("shortLink")]
        public string ShortLink { get; set; }

        #endregion --- Properties ---
    }
}
