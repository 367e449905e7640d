namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Reset channels: Email is 0 and TextMessage is 1, so Email is the default.
    /// </summary>
    public enum ResetPasswordTypeEnum
    {
        Email,
        TextMessage
    }
}
