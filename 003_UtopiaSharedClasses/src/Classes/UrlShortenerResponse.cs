/*
 * JSON response shape that carries a single shortened URL, read from the shortUrl key.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class UrlShortenerResponse
    {
        #region --- Properties ---

        [JsonProperty("shortUrl")]
        public string ShortUrl { get; set; }

        #endregion --- Properties ---
    }
}
