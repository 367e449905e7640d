/*
 * Result of a file password operation: an enum outcome plus an error message string, both under
 * camelCase JSON names.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class FilePasswordOperationResponse
    {
        [JsonProperty("result")]
        public FilePasswordOperationResultEnum Result { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
