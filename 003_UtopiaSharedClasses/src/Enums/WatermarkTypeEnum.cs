namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Timestamp kinds are 0 and 1; TimestampAllPages is the default.
    /// </summary>
    public enum WatermarkTypeEnum
    {
        TimestampAllPages,
        TimestampFirstPage
    }
}
