using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// The converter chooses the concrete subclass from searchType, so deserializing as
    /// SearchRequest yields a derived request.
    /// </summary>
    [JsonConverter(typeof(SearchRequestConverter))]
    public class SearchRequest
    {
        [JsonProperty("searchType")]
        public SearchType SearchType { get; set; }

        [JsonProperty("filterItem")]
        public FilterItem FilterItem { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("newSearch")]
        public bool NewSearch { get; set; }

        /// <summary>
        /// DefaultDescending stays in place when orderBy is absent from the JSON.
        /// </summary>
        [JsonProperty("orderBy")]
        public OrderEnum OrderBy { get; set; } = OrderEnum.DefaultDescending;

        /// <summary>
        /// Set this value to true if the caller also wants the ancestry nodes of each node in the search result. 
        /// If set, the SearchResult object will also include a Dictionary<long, Node> of ancestor nodes for each node that matched
        /// the query as well as each unregulated node that was directly a member of the active selections (matched and regulated results).
        /// </summary>
        [JsonProperty("includeAncestryNodes")]
        public bool IncludeAncestryNodes { get; set; } = false;

        private class SearchRequestConverter : JsonCreationConverter<SearchRequest>
        {
            protected override SearchRequest Create(Type objectType, JObject jObject)
            {
                // searchType is read as an integer, so it must be sent as a number rather than an
                // enum name.
                var type = (SearchType)jObject.Value<int>("searchType");
                switch (type)
                {
                    case SearchType.SmartSearch:
                        return new SmartSearchRequest();
                    case SearchType.DefaultSearchAfter:
                        return new DefaultSearchAfterRequest();
                    // Every other value, including unknown numbers, falls back to a default
                    // search.
                    default:
                        return new DefaultSearchRequest();
                }
            }
        }
    }
}
