namespace UtopiaSharedClasses.Enums
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Serialized as the member name, so renaming a member changes the JSON text.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ESignatureTransactionStatusEnum
    {
        // See: https://www.docusign.com/developer-center/explore/features/envelope-processing-status-detail
        Completed = 0,
        Unsent,
        Sent,
        Create,
        Downloaded,
        Error,
        Suspended,

        // The following statuses are used in RightSignature documents. Not that we need there to be so, but we need
        // these statuses to properly handle expired trial errors and know if transactions were canceled manually so we
        // don't attempt to reactivate the transaction.
        InProgress,
        /// <summary>
        /// ESignatureCancelTransactionResult.IsTransactionCancelled checks for this value.
        /// </summary>
        Canceled,
        Expired,
        Declined,
        NotSent
    }
}
