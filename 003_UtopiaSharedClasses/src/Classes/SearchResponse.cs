/*
 * Search results as JSON. Each SearchNode pairs a Node with its path and its list of ancestor
 * nodes. SearchResponse returns a list of them, and two subclasses add the paging data that
 * matches their request types.
 */
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class SearchNode
    {
        /// <summary>
        /// Ancestry is a List&lt;Node&gt; and is not initialized here, so it is null unless the
        /// JSON supplies it.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ancestry")]
        public List<Node> Ancestry { get; set; }

        [Newtonsoft.Json.JsonProperty("path")]
        public string Path { get; set; }

        [Newtonsoft.Json.JsonProperty("node")]
        public Node Node { get; set; }
    }

    public class SearchResponse
    {
        [Newtonsoft.Json.JsonProperty("results")]
        public List<SearchNode> Results { get; set; }
    }

    public class SmartSearchResponse : SearchResponse
    {
        /// <summary>
        /// The smart-search response adds a server-side integer index next to the results.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("serverIndex")]
        public int ServerIndex { get; set; }
    }

    public class DefaultSearchAfterResponse : SearchResponse
    {
        /// <summary>
        /// Same type and JSON key as DefaultSearchAfterRequest.SearchAfter, so the value can be
        /// sent back unchanged in the next request.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("searchAfter")]
        public IList<object> SearchAfter { get; set; }
    }
}
