namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Trigger actions are numbered 0 to 12 by position; None is 0, so an unset value reads as
    /// None.
    /// </summary>
    public enum TriggerActionEnum
    {
        None,
        Delete,
        Move,
        Copy,
        Email,
        RemoveAccess,
        Purge,
        ApplyTemplate,
        InternalNotification,
        StartWorkflow,
        ExportSearchResults,
        Watermark,
        ApiCallouts
    }
}
