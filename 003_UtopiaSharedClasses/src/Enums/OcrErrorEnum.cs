namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// OCR page-limit errors, pinned to 0 and 1.
    /// </summary>
    public enum OcrErrorEnum
    {
        AccountFeaturePageLimitReached = 0,
        LicensedPageLimitReached = 1
    }
}
