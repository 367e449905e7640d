/*
 * Recipient kinds are numbered 1 to 3; the default 0 matches no named member.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum EmailRecipientType
    {
        To = 1,
        CarbonCopy,
        BlindCarbonCopy
    }
}
