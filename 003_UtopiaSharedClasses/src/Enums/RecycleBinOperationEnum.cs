namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Recycle bin operations are numbered 0 to 3; Restore is the default.
    /// </summary>
    public enum RecycleBinOperationEnum
    {
        Restore,
        RestoreAll,
        Purge,
        PurgeAll
    }
}
