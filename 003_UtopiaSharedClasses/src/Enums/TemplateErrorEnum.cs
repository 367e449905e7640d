namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// A single template error kind, TemplateSyncWarning, with value 0; the trailing comma adds no
    /// member.
    /// </summary>
    public enum TemplateErrorEnum
    {
        TemplateSyncWarning,
    }
}
