namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Protection levels are numbered 0 to 2; None is the default.
    /// </summary>
    public enum ProtectionLevelEnum
    {
        None,
        Edit,
        Delete
    }
}
