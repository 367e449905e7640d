/*
 * Two JSON views of tagging. Tag holds a named tag of an account together with the IDs of the
 * nodes it carries. TagNode is one tag-to-node link row with its own long Id.
 */
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class Tag
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public long Id { get; set; }

        [Newtonsoft.Json.JsonProperty("accountID")]
        public int AccountID { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Not initialized here, so NodeIDs is null when "nodeIDs" is missing, rather than an empty
        /// list.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("nodeIDs")]
        public List<long> NodeIDs { get; set; }
    }

    public class TagNode
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public long Id { get; set; }

        [Newtonsoft.Json.JsonProperty("tagID")]
        public long TagID { get; set; }

        [Newtonsoft.Json.JsonProperty("nodeID")]
        public long NodeID { get; set; }
    }
}
