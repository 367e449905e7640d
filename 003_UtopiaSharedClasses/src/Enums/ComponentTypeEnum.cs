namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Kinds of component: seventeen members numbered 0 to 16 by position. Reordering the list or
    /// inserting a member changes the number of every member after it.
    /// </summary>
    public enum ComponentTypeEnum
    {
        AppServerService,
        EmailImportWorker,
        EmailWorker,
        ESignatureWorker,
        OCRService,
        IndexingService,
        NotificationWorker,
        PhoneHomeWorker,
        PreviewService,
        TimeTriggerWorker,
        WorkflowEventWorker,
        ControlCenterService,
        DatabaseService,
        SearchService,
        BatchService,
        GlobalRelayListenerService,
        ReEncryptionWorker
    }
}
