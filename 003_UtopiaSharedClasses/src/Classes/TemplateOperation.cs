/*
 * Names a template node by ID, with overwrite and ignore-warning-actions flags, as a JSON body.
 */
namespace UtopiaSharedClasses.Classes
{
    public class TemplateOperation
    {
        [Newtonsoft.Json.JsonProperty("templateNodeID")]
        public long TemplateNodeID { get; set; }

        [Newtonsoft.Json.JsonProperty("overwrite")]
        public bool Overwrite { get; set; }

        [Newtonsoft.Json.JsonProperty("ignoreWarningActions")]
        public bool IgnoreWarningActions { get; set; }
    }
}
