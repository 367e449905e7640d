namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Password operation outcomes are numbered 0 to 3; an unset value reads as Completed.
    /// </summary>
    public enum FilePasswordOperationResultEnum
    {
        Completed,
        Failed,
        ValidPassword,
        InvalidPassword
    }
}
