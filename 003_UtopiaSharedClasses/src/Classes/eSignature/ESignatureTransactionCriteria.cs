/*
 * Search criteria for eSignature transactions. It extends CriteriaBase with filters on the
 * last-updated date range, the submitter, the description and the status.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes.eSignature
{
    public class ESignatureTransactionCriteria : CriteriaBase
    {
        [JsonProperty("lastUpdated")]
        public Filter<DateRange> LastUpdated { get; set; }

        [JsonProperty("submitter")]
        public Filter<string> Submitter { get; set; }

        [JsonProperty("description")]
        public Filter<string> Description { get; set; }

        /// <summary>
        /// The status filter takes an array of statuses rather than a single value.
        /// </summary>
        [JsonProperty("status")]
        public Filter<ESignatureTransactionStatusEnum[]> Status { get; set; }
    }
}
