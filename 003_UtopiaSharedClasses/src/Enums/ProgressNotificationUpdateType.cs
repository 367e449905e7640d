namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Twelve kinds of progress update, numbered 0 to 11 by position; AuditLogCSV is the default.
    /// </summary>
    public enum ProgressNotificationUpdateType
    {
        AuditLogCSV,
        FileUpload,
        FileAppend,
        NodeCopy,
        NodeMove,
        TemplateApply,
        TemplateSync,
        RecycleBinOperation,
        CsvImport,
        AccountTemplateImport,
        AccountTemplateExport,
        NodeInfoExport
    }
}
