namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Alert is 0 and Task is 1, so Alert is the default.
    /// </summary>
    public enum NotificationTypeEnum
    {
        Alert = 0,
        Task = 1
    }
}
