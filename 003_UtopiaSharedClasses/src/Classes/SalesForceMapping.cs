/*
 * Ties an object type name and a creation field name to a parent Node for one account. It carries
 * separate Permission values for users and for groups.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class SalesForceMapping
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        [JsonProperty("parentNode")]
        public Node ParentNode { get; set; }

        [JsonProperty("sFObjectType")]
        public string SFObjectType { get; set; }

        [JsonProperty("creationFieldName")]
        public string CreationFieldName { get; set; }

        /// <summary>
        /// UserPermission and GroupPermission are independent references, and either is null when
        /// its key is absent.
        /// </summary>
        [JsonProperty("userPermission")]
        public Permission UserPermission { get; set; }

        [JsonProperty("groupPermission")]
        public Permission GroupPermission { get; set; }

    }
}
