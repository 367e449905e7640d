namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Component commands and states are numbered 0 to 8 in declaration order; an unset value reads
    /// as StartRequested.
    /// </summary>
    public enum ComponentCommandEnum
    {
        StartRequested,
        Running,
        StopRequested,
        Stopped,
        RestartRequested,
        Unhealthy,
        UpdateRequested,
        BackupRequested,
        BackupFailed
    }
}
