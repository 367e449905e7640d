namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Node info kinds: Destination is 0 and SmartSearchPath is 1, so Destination is the default.
    /// </summary>
    public enum TriggerNodeInfoType
    {
        Destination,
        SmartSearchPath
    }
}
