/*
 * Pairs one RecycleBinOperationEnum value with the Node objects it applies to, under the JSON keys
 * "operation" and "nodes".
 */
using UtopiaSharedClasses.Enums;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
    public class RecycleBinOperation
    {
        [Newtonsoft.Json.JsonProperty("operation")]
        public RecycleBinOperationEnum Operation { get; set; }

        /// <summary>
        /// Not initialized here, so Nodes stays null when "nodes" is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("nodes")]
        public List<Node> Nodes { get; set; }
    }
}
