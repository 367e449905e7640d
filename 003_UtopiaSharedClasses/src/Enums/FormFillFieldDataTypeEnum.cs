namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Form-fill field kinds are numbered 0 to 3; TextInputSignature is the default.
    /// </summary>
    public enum FormFillFieldDataTypeEnum
    {
        TextInputSignature,
        ImageStampRedaction,
        FreehandSignature,
        TextSignature,
    }
}
