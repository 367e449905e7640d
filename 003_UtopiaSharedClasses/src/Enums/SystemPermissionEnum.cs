namespace UtopiaSharedClasses.Enums
{
    // The system permission type must be kept in sync with what's on the database
    // If changes are made, the database needs to be updated to keep the keys in sync
    public enum SystemPermissionEnum
    {
        Users,
        Guests,
        Groups,
        Profiles,
        Templates,
        NodePermissionOverride,
        SystemSettings,
        NodeManagement,
        LicenseManagement,
        RetentionAdmin,
        NodeExchange,
        NodeExchangeManagement,
        SalesForceManagement,
        WorkflowManagement,
        AuditLogManagement,
        RetentionUnlock,
        ESignatureManagement,
        ESignature,
        AccessLinksManagement,
        AccessLinksUsage,
        Reporting,
        /// <summary>
        /// Workflow is 21.
        /// </summary>
        Workflow
    }
}
