/*
 * Wraps an object sent in a batch together with a client-chosen identifier, so each result can be
 * matched back to its request. BatchItemResponse extends the wrapper with an error, copying the
 * object and identifier from the original item.
 */
using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
    public class BatchItem<T>
    {
        /// <summary>
        /// The parameterless constructor lets Json.NET create an instance and then fill it through
        /// the property setters.
        /// </summary>
        public BatchItem()
        {

        }
        public BatchItem(T batchObj,string ident)
        {
            BatchObject = batchObj;
            ClientIdentifier = ident;
        }

        [JsonProperty("batchObject")]
        public T BatchObject { get; set; }

        [JsonProperty("clientIdentifier")]
        public string ClientIdentifier { get; set; }
    }

    public class BatchItemResponse<T> : BatchItem<T>
    {
        public BatchItemResponse()
        {

        }
        /// <summary>
        /// Copies the object reference and the identifier from the request item, so for a reference
        /// type T both wrappers share one object. A null baseItem throws NullReferenceException.
        /// </summary>
        public BatchItemResponse(BatchItem<T> baseItem)
        {
            BatchObject = baseItem.BatchObject;
            ClientIdentifier = baseItem.ClientIdentifier;
        }
        public BatchItemResponse(BatchItem<T> baseItem, UtopiaError utopiaError)
        {
            BatchObject = baseItem.BatchObject;
            ClientIdentifier = baseItem.ClientIdentifier;
            Error = utopiaError;
        }

        /// <summary>
        /// Sent as "operationError", not "error", and left null by the constructors that take no
        /// error.
        /// </summary>
        [JsonProperty("operationError")]
        public UtopiaError Error { get; set; }
    }
}
