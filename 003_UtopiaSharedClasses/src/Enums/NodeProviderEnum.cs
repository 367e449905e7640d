namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Node providers are numbered 0 to 2; Utopia is the default.
    /// </summary>
    public enum NodeProviderEnum
    {
        Utopia,
        GoogleDrive,
        OneDrive
    }
}
