namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Time is 1 and Event is 2; the default 0 matches no named member.
    /// </summary>
    public enum TriggerTypeEnum
    {
        Time = 1,
        Event
    }
}
