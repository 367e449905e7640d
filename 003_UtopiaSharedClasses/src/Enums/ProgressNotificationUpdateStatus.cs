namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Progress states are numbered 0 to 2; Processing is the default.
    /// </summary>
    public enum ProgressNotificationUpdateStatus
    {
        Processing,
        Failed,
        Completed
    }
}
