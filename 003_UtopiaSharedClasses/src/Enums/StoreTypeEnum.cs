namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Store choices are numbered 1 to 3; the default 0 matches no named member.
    /// </summary>
    public enum StoreTypeEnum
    {
        NewVersion = 1,
        SameFolder,
        CustomLocation
    }
}
