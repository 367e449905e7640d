/*
 * Carries an optional date interval for JSON. Both ends are nullable DateTime values, written as
 * startDate and endDate through DateUtcConverter.
 */
namespace UtopiaSharedClasses.Classes.eSignature
{
    using System;
    using Utilities;
    using UtopiaSharedClasses.Enums;
    using Newtonsoft.Json;

    public class DateRange
    {
        [JsonProperty("startDate")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime? StartDate { get; set; }

        [JsonProperty("endDate")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime? EndDate { get; set; }
    }
}
