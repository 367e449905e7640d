namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// General error kinds are numbered 0 to 2; SameName is the default.
    /// </summary>
    public enum GeneralErrorEnum
    {
        SameName,
        IllegalCharacters,
        FieldLengthExceeded
    }
}
