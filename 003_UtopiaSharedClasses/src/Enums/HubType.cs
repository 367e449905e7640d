namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Hub kinds are numbered 0 to 7 in declaration order; an unset value reads as NodeHub.
    /// </summary>
    public enum HubType
    {
        NodeHub,
        NodeCommentHub,
        CheckInOutHub,
        ProgressNotificationHub,
        NotificationHub,
        PortfolioHub,
        WorkflowInstanceHub,
        ESignatureTransactionsHub
    }
}
