/*
 * JSON result for expiring one trigger: its ID, a success flag and an error message.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class ExpireTriggerResult
    {
        [JsonProperty("triggerId")]
        public long TriggerId { get; set; }

        /// <summary>
        /// The C# name is Successful, but the JSON key stays wasSuccessful.
        /// </summary>
        [JsonProperty("wasSuccessful")]
        public bool Successful { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
