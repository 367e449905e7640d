/*
 * Two account types, 0 and 1; an unset value reads as SecureDrawer.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum AccountTypeEnum
    {
        SecureDrawer,
        sybeLix
    }
}
