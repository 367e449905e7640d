using Newtonsoft.Json;
using System;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Links a template node to the node it was applied to, and ApplyIdentifier groups every link
    /// made by one apply.
    /// </summary>
    public class TemplateNodeLink
    {
        [JsonProperty("id")]
        public long Id { get; set; } //long since this can get pretty big
        [JsonProperty("applyIdentifier")]
        public Guid ApplyIdentifier { get; set; }
        [JsonProperty("templateNodeID")]
        public long TemplateNodeID { get; set; }
        [JsonProperty("appliedNodeID")]
        public long AppliedNodeID { get; set; }
        [JsonProperty("inactive")]
        public bool Inactive { get; set; }
    }

    /// <summary>
    /// Describes one applied template on a node, and ApplyIdentifier ties it to the matching
    /// TemplateNodeLink rows.
    /// </summary>
    public class AppliedTemplateInfo
    {
        [JsonProperty("nodeId")]
        public long NodeId { get; set; }
        [JsonProperty("applyIdentifier")]
        public Guid ApplyIdentifier { get; set; }
        [JsonProperty("templateName")]
        public string TemplateName { get; set; }
        [JsonProperty("isTopMostNode")]
        public bool IsTopMostNode { get; set; }  //If this field is true it indicates that the node we are passing in is the top most node - for issues when templates are applied to templates
    }
}
