/*
 * Exception categories are numbered 0 to 10 by position; an unset value reads as SystemException.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum ExceptionTypeEnum
    {
        SystemException,
        General,
        Authentication,
        Unauthorized,
        Template,
        NotImplemented,
        OCR,
        AccountFeatureUsage,
        API,
        Other,
        InvalidRequestParameters
    }
}
