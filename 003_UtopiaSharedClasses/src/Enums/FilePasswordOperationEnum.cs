namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Password operations are numbered 0 to 3; CheckPassword is the default.
    /// </summary>
    public enum FilePasswordOperationEnum
    {
        CheckPassword,
        ApplyPassword,
        UpdatePassword,
        DeletePassword
    }
}
