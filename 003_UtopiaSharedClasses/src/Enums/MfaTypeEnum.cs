namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Factor kinds: App is 0, Email is 1 and Either is 2, so App is the default.
    /// </summary>
    public enum MfaTypeEnum
    {
        App,
        Email,
        Either
    }
}
