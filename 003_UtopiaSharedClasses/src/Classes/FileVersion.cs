/*
 * Carries one version of a node's file as a JSON data object, with each property bound to a
 * camelCase name and CreatedOn passed through DateUtcConverter.
 */
using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class FileVersion
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("nodeId")]
        public long NodeId { get; set; }

        /// <summary>
        /// Set independently of NodeId; nothing here keeps the two consistent.
        /// </summary>
        [JsonProperty("node")]
        public Node Node { get; set; }

        [JsonProperty("isActive")]
        public bool IsActive { get; set; }

        [JsonProperty("createdByUserId")]
        public long CreatedByUserId { get; set; }

        [JsonProperty("createdByUser")]
        public string CreatedByUser { get; set; }

        [JsonProperty("createdOn")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime CreatedOn { get; set; }

        [JsonProperty("nodeComment")]
        public NodeComment NodeComment { get; set; }


        [JsonProperty("size")]
        public long Size { get; set; }

        /// <summary>
        /// Nullable, so a missing or null JSON value deserializes to null.
        /// </summary>
        [JsonProperty("formFillDefinitionId")]
        public int? FormFillDefinitionId { get; set; }
    }

}
