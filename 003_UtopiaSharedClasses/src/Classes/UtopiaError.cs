/*
 * Error payload made of an exception type, an optional numeric ID and a message.
 */
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class UtopiaError
    {
        [JsonProperty("errorType")]
        public ExceptionTypeEnum ErrorType { get; set; }

        [JsonProperty("errorId")]
        public int? ErrorID { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// The parameterless constructor lets the JSON reader create an empty error and then fill
        /// in its properties.
        /// </summary>
        public UtopiaError() { }

        /// <summary>
        /// Only the type is required; the ID and message default to null when left out.
        /// </summary>
        public UtopiaError(ExceptionTypeEnum errorType, int? errorID = null, string message = null)
        {
            ErrorType = errorType;
            ErrorID = errorID;
            Message = message;
        }
    }
}
