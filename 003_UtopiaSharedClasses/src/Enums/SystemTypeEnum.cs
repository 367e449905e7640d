/*
 * Kinds are numbered by position, except that 4 is skipped between FileInfo (3) and NodeComment
 * (5). The pins at 6, 8 and 16 match the count, so the list ends with Account at 26.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum SystemTypeEnum
    {
        Node = 0,
        NodeShare,
        Role,
        FileInfo,
        NodeComment = 5,
        Email = 6,
        DocumentRequest,
        TimeTrigger = 8,
        EventTrigger,
        Notification,
        Permission,
        Portfolio,
        ProgressNotification,
        WorkflowInstance,
        WorkflowInstanceStage,
        WorkflowInstanceStep = 16,
        WorkflowInstanceAsset,
        NodeAnnotation,
        NodeProfile,
        EmailFilesRequest,
        ESignatureTransaction,
        AccessLink,
        FormFill,
        ApiCallout,
        UpdateIsAvailable,
        Account
    }
}
