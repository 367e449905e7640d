/*
 * JSON converter writing dates as yyyy-MM-ddTHH:mm:ss with a fixed .000Z suffix.
 */
using Newtonsoft.Json.Converters;

namespace UtopiaSharedClasses.Utilities
{
    public class DateUtcConverter : IsoDateTimeConverter
    {
        public DateUtcConverter()
        {
            DateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.000Z";
        }
    }
}
