/*
 * Property names for audit entries, grouped in numbered bands: node properties from 0, node
 * metadata at 200, trigger metadata from 300, permissions from 398, system permissions from 500
 * and an email files entry at 600.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum AuditLogPropertyNameEnum
    {
        // NodeProperty
        Name,
        CreatedBy,
        CreatedOn,
        Message,
        ProfileItem,
        Failed,
        Size,

        // NodeProperty Metadata
        NodeParentID = 200,
        /// <summary>
        /// Trigger members run from 300 to 310, ending at TimeTriggerFailedErrorMessageName.
        /// </summary>
        TriggerActionType = 300,
        TriggerChangeReason,
        TriggerActionNodeId,
        TriggerEmailMessage,
        TriggerEvent,
        TriggerExpiration,
        TriggerIsLocked,
        TriggerPreActionNotificationTimeSpan,
        TriggerProtectionLevel,
        TriggerInheritanceBehavior,
        TimeTriggerFailedErrorMessageName,

        // Permission Metadata
        Permission_View = 398,
        /// <summary>
        /// Starting at 398 puts Permission_Preview at 406, so this band spans 398 to 406 and
        /// crosses 400.
        /// </summary>
        Permission_Download,
        Permission_Read,
        Permission_Write,
        Permission_Delete,
        Permission_Admin,
        Permission_Enforce,
        Permission_Restrict,
        Permission_Preview,

        // System Permission Metadata
        SystemPermission_Groups = 500,
        /// <summary>
        /// System permission members run from 500 to 516; one more member after Workflow would take
        /// 517, still below the 600 entry.
        /// </summary>
        SystemPermission_Guests,
        SystemPermission_LicenseManagement,
        SystemPermission_NodeManagement,
        SystemPermission_NodePermissionOverride,
        SystemPermission_Profiles,
        SystemPermission_RetentionAdmin,
        SystemPermission_SystemSettings,
        SystemPermission_Templates,
        SystemPermission_Users,
        SystemPermission_NodeExchange,
        SystemPermission_NodeExchangeManagement,
        SystemPermission_SalesForceManagement,
        SystemPermission_WorkflowManagement,
        SystemPermission_AuditLogManagement,
        SystemPermission_RetentionUnlock,
        SystemPermission_Workflow,

        EmailFilesRequest_EmailAddressAndNodeID = 600
    }
}
