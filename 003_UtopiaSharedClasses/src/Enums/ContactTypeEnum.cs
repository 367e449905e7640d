/*
 * Contact channel: Email is 0 and Phone is 1, so Email is the default.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum ContactTypeEnum
    {
        Email = 0,
        Phone = 1
    }
}
