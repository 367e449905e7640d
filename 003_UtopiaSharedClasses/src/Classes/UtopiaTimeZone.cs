/*
 * A time zone option: a string ID plus a name to display.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class UtopiaTimeZone
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }
    }
}
