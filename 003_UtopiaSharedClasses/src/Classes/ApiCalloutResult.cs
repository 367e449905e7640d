/*
 * Outcome of an API callout. It echoes the method, system type, entity and account of the call and
 * adds a success flag and a message.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    public class ApiCalloutResult
    {
        [JsonProperty("method")]
        public ApiCalloutMethodEnum Method { get; set; }

        [JsonProperty("systemType")]
        public SystemTypeEnum SystemType { get; set; }

        [JsonProperty("entityId")]
        public string EntityId { get; set; }

        [JsonProperty("accountId")]
        public int AccountId { get; set; }

        [JsonProperty("isSuccessful")]
        public bool IsSuccessful { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// JsonIgnore keeps the exception and the HttpResponseMessage off the wire, so they exist
        /// only on the in-process object and are gone once the result has been serialized and read
        /// back.
        /// </summary>
        [JsonIgnore]
        public Exception Exception { get; set; }

        [JsonIgnore]
        public HttpResponseMessage ResponseMessage { get; set; }
    }
}
