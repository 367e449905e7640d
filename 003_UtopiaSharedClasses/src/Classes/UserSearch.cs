/*
 * Records a search a user ran: when it ran, the FilterItem used, and whether it was saved under a
 * name. It can also point to a smart-search node.
 */
using UtopiaSharedClasses.Utilities;
using System;

namespace UtopiaSharedClasses.Classes

{
    public class UserSearch
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public long ID { get; set; }

        /// <summary>
        /// Non-nullable and read through DateUtcConverter, so a missing value becomes
        /// DateTime.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("searchedOn"), Newtonsoft.Json.JsonConverter(typeof(DateUtcConverter))]
        public DateTime SearchedOn { get; set; }

        [Newtonsoft.Json.JsonProperty("filterItem")]
        public FilterItem FilterItem { get; set; }

        [Newtonsoft.Json.JsonProperty("saved")]
        public bool Saved { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// A string, matching the string SearchNodeIDs on SmartSearchRequest rather than the long
        /// IDs used elsewhere.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("smartSearchNodeID")]
        public string SmartSearchNodeID { get; set; }
    }
}
