/*
 * Base types for paged queries and for filters that carry a sort direction and position.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public abstract class CriteriaBase
    {
        /// <summary>
        /// Skip and Take are nullable so a query can leave paging unset.
        /// </summary>
        [JsonProperty("skip")]
        public int? Skip { get; set; }

        [JsonProperty("take")]
        public int? Take { get; set; }
    }

    /// <summary>
    /// This non-generic base lets filters of different value types share Order and OrderPosition
    /// and sit in one collection typed as Filter.
    /// </summary>
    public abstract class Filter
    {
        [JsonProperty("order")]
        public OrderingEnum Order { get; set; }

        [JsonProperty("orderPosition")]
        public short OrderPosition { get; set; }
    }

    public class Filter<T> : Filter
    {
        [JsonProperty("value")]
        public T Value { get; set; }
    }
}
