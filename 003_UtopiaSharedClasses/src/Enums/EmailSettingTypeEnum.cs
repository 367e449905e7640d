/*
 * Mail setting kinds: SMTP is 0 and IMAP is 1, so SMTP is the default.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum EmailSettingTypeEnum
    {
        SMTP = 0,
        IMAP = 1
    }
}
