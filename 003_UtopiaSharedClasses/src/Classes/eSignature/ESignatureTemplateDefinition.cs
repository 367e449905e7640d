/*
 * Describes a template for JSON exchange with a numeric id, a name and a submitter name. Its
 * status is written as a member name through the enum's StringEnumConverter.
 */
namespace UtopiaSharedClasses.Classes.eSignature
{
    using UtopiaSharedClasses.Enums;
    using Newtonsoft.Json;

    public class ESignatureTemplateDefinition
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("submitterName")]
        public string SubmitterName { get; set; }

        [JsonProperty("status")]
        public ESignatureTransactionStatusEnum Status { get; set; }
    }
}
