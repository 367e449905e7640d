/*
 * Lists account feature usage failures, numbered 0 to 4 by declaration order.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum AccountFeatureUsageErrorEnum
    {
        InvalidHash,
        Tampered,
        TemplateLimitReached,
        WorkflowStepCountExceeded,
        LicenseCountExceeded
    }
}
