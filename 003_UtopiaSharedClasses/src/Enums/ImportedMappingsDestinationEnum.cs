namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Destination is Trash (0) or Archive (1); Trash is the default.
    /// </summary>
    public enum ImportedMappingsDestinationEnum
    {
        Trash,
        Archive,
    }
}
