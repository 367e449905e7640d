/*
 * Carries the JSON body of a recycle bin query: an optional date range, a path, an OrderEnum sort
 * order and a Start/Count window. Both dates pass through DateUtcConverter on read and write.
 */
using System;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class RecycleBinFilterRequest
    {
        /// <summary>
        /// Both date bounds are nullable, so either one may be left out of the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("startDate"), Newtonsoft.Json.JsonConverter(typeof(DateUtcConverter))]
        public DateTime? StartDate { get; set; }

        [Newtonsoft.Json.JsonProperty("endDate"), Newtonsoft.Json.JsonConverter(typeof(DateUtcConverter))]
        public DateTime? EndDate { get; set; }

        [Newtonsoft.Json.JsonProperty("path")]
        public string Path { get; set; }

        [Newtonsoft.Json.JsonProperty("orderBy")]
        public OrderEnum OrderBy { get; set; }

        /// <summary>
        /// Start and Count have no defaults, so a body that omits them deserializes each to 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("start")]
        public int Start { get; set; }

        [Newtonsoft.Json.JsonProperty("count")]
        public int Count { get; set; }
    }
}
