/*
 * Encryption versions: UtopiaV1 is implicitly 0 and LegacyDesktop is pinned to 1.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum EncryptionVersionEnum
    {
        UtopiaV1,
        LegacyDesktop = 1,
    }
}
