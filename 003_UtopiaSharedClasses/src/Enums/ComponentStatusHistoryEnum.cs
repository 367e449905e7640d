namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Status history entries are numbered 0 to 9 in declaration order; an unset value reads as
    /// Running.
    /// </summary>
    public enum ComponentStatusHistoryEnum
    {
        Running,
        Stopped,
        Error,
        Starting,
        Restarting,
        Stopping,
        UpdateRequested,
        UpdateInProgress,
        UpdateComplete,
        UpdateError
    }
}
