/*
 * Account states are numbered 0 to 2, so an unset value reads as Enabled.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum AccountStatusEnum
    {
        Enabled,
        Disabled,
        Purged
    }
}
