/*
 * Numbers account features from 1 upward, mostly by implicit increment, so each member's value
 * depends on its position after the last explicit value.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum AccountFeatureEnum
    {
        UserLicense = 1,
        GuestUserLicense,
        RetentionFeature,
        FileStorageSize,
        FileVersioning,
        Templates,
        CheckInOut,
        AccusoftPreview,
        SideKickLicense,
        MobileAppLicense,
        ZonalOCRLicense,
        AccountTemplateFeature,
        FullTextSearch,
        PersonalProviders,
        DocumentRequests,
        RetentionLockFeature,
        AccusoftOCR,
        /// <summary>
        /// Value 18 is skipped: the member before this one is 17 and this one is pinned to 19, so
        /// SalesForce is 20 and the last member reaches 47. Inserting a member anywhere shifts
        /// every implicit value after it.
        /// </summary>
        Workflow = 19,
        SalesForce,
        ItemStatus,
        EnterpriseSecurity,
        RetentionUnlockFeature,
        Branding,
        GuestUserPreview,
        FilePassword,
        GuestUserSearch,
        ConcurrentLicensing,
        EmailFiles,
        BetaAccount,
        Records,
        SSO_SAML,
        EmailImport,
        PreviewerImageStamps,
        ESignature,
        DualScreenPreview,
        ESignatureKBA,
        ESignatureOTP,
        AnonymousAccessLinks,
        SearchReports,
        Watermark,
        ZalbeliaInsights,
        FormFill,
        PriorityOCR,
        O365,
        WorkflowStepsPerWorkflow,
        AbbyFineReaderOCR
    }
}
