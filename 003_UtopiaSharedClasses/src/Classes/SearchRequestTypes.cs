/*
 * Concrete SearchRequest shapes, plus two small result types used around search. SearchRequest's
 * private converter reads the integer "searchType" from the JSON first and then creates the
 * matching subclass. SmartSearch gives SmartSearchRequest, DefaultSearchAfter gives
 * DefaultSearchAfterRequest, and every other value gives DefaultSearchRequest.
 */
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Chosen only when searchType is DefaultSearchAfter. SearchAfter holds mixed-type values,
    /// which Newtonsoft.Json reads as primitives or JTokens.
    /// </summary>
    public class DefaultSearchAfterRequest : SearchRequest
    {
        [Newtonsoft.Json.JsonProperty("searchAfter")]
        public IList<object> SearchAfter { get; set; }
    }

    /// <summary>
    /// The fallback shape for any searchType other than SmartSearch and DefaultSearchAfter,
    /// including unknown numbers.
    /// </summary>
    public class DefaultSearchRequest : SearchRequest
    {
        [Newtonsoft.Json.JsonProperty("start")]
        public int Start { get; set; }
    }

    /// <summary>
    /// SearchNodeIDs are strings here, not the long IDs used on Tag and Node links.
    /// </summary>
    public class SmartSearchRequest : SearchRequest
    {
        [Newtonsoft.Json.JsonProperty("searchNodeIDs")]
        public List<string> SearchNodeIDs { get; set; }

        [Newtonsoft.Json.JsonProperty("index")]
        public int Index { get; set; }

        [Newtonsoft.Json.JsonProperty("resultsNameFilter")]
        public string ResultsNameFilter { get; set; }
    }

    public class CountResponse
    {
        [Newtonsoft.Json.JsonProperty("count")]
        public int Count { get; set; }
    }

    /// <summary>
    /// Bundles a Node with its NodeProfile and a path string.
    /// </summary>
    public class SearchExportItem
    {
        [Newtonsoft.Json.JsonProperty("node")]
        public Node Node { get; set; }

        [Newtonsoft.Json.JsonProperty("nodeProfile")]
        public NodeProfile NodeProfile { get; set; }

        [Newtonsoft.Json.JsonProperty("path")]
        public string Path { get; set; }
    }
}
