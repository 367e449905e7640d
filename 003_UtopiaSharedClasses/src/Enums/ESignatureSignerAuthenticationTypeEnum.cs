/*
 * Signer authentication modes; None is 0 and so the default.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum ESignatureSignerAuthenticationTypeEnum
    {
        None = 0,
        KBA = 1,
        OneTimePasscode = 2
    }
}
