namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Schedule kinds: AllDay is 0 and Time is 1, so AllDay is the default.
    /// </summary>
    public enum ScheduleType
    {
        AllDay,
        Time
    }
}
