/*
 * How imported email is stored, numbered 0 to 2; AttachmentsOnly is the default.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum EmailImportStoreTypeEnum
    {
        AttachmentsOnly = 0,
        FullEmail = 1,
        FullEmailAndAttachments = 2
    }
}
