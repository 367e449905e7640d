/*
 * One entry of an activity feed, made of a system type, a name and a date. The date is read and
 * written through DateUtcConverter rather than Json.NET's default date handling.
 */
using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class ActivityFeedItem
    {
        [JsonProperty("systemType")]
        public SystemTypeEnum SystemType { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("date")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime Date { get; set; }
    }
}
