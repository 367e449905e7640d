/*
 * Settings for a CSV import against a profile: which profile to use, whether existing data is
 * overwritten, and an int-to-int map from profile items to headers.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class CsvImportProfileSettings
    {
        /// <summary>
        /// ProfileId is nullable, so settings can be sent with no profile chosen.
        /// </summary>
        [JsonProperty("profileId")]
        public int? ProfileId { get; set; }

        [JsonProperty("overwrite")]
        public bool Overwrite { get; set; }

        [JsonProperty("profileItemToHeaderMap")]
        public Dictionary<int, int> ProfileItemToHeaderMap { get; set; }
    }
}
