/*
 * Queue states are grouped by tens: indexing uses 0 to 2, initial OCR uses 10, 11 and 13, and
 * advanced OCR uses 20 and 21. Value 12 is unused.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum FileQueueStatusEnum
    {
        // Indexing states
        NeedsIndexing = 0,
        CompletedIndexing = 1,
        FailedToIndex = 2,

        // Initial OCR states
        NeedsInitialOCR = 10,
        ProcessingInitialOCR = 11,
        FailedToOCR = 13,

        // Advanced OCR
        NeedsAdvancedOCR = 20,
        ProcessingAdvancedOCR = 21
    }
}
