/*
 * Reports the outcome of a cancel request as an immutable value that can only be built through
 * FromSuccess or FromError. The cancelled flag is computed from NewTransactionStatus, not from
 * Success, so the two can disagree: FromError(Canceled, msg) gives Success false yet
 * IsTransactionCancelled true.
 */
namespace UtopiaSharedClasses.Classes.eSignature
{
    using UtopiaSharedClasses.Enums;
    using Newtonsoft.Json;

    public class ESignatureCancelTransactionResult
    {
        /// <summary>
        /// Returns true if the transaction was successfully cancelled
        /// </summary>
        [JsonProperty("isTransactionCancelled")]
        public bool IsTransactionCancelled =>
            NewTransactionStatus == ESignatureTransactionStatusEnum.Canceled;

        /// <summary>
        /// Only the private constructor sets this value, and there is no setter, so it is fixed
        /// once a factory returns.
        /// </summary>
        [JsonProperty("success")]
        public bool Success { get; }

        [JsonProperty("message")]
        public string Message { get; }

        /// <summary>
        /// The status enum carries StringEnumConverter, so this serializes as the member name, such
        /// as "Canceled", rather than as its integer.
        /// </summary>
        [JsonProperty("newTransactionStatus")]
        public ESignatureTransactionStatusEnum NewTransactionStatus { get; }

        private ESignatureCancelTransactionResult(
            bool success,
            ESignatureTransactionStatusEnum newTransactionStatus,
            string message)
        {
            Success = success;
            NewTransactionStatus = newTransactionStatus;
            Message = message;
        }

        public static ESignatureCancelTransactionResult FromSuccess(
            ESignatureTransactionStatusEnum newTransactionStatus,
            string message) =>
            new ESignatureCancelTransactionResult(
                success: true,
                newTransactionStatus: newTransactionStatus,
                message: message);

        public static ESignatureCancelTransactionResult FromError(
            ESignatureTransactionStatusEnum newTransactionStatus,
            string message) =>
            new ESignatureCancelTransactionResult(
                success: false,
                newTransactionStatus: newTransactionStatus,
                message: message);
    }
}
