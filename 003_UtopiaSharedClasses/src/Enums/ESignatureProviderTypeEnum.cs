/*
 * Provider kinds with explicit values; 2 is unused, and None (0) is the default.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum ESignatureProviderTypeEnum
    {
        None = 0,
        Signix = 1,
        Docusign = 3,
        RightSignature = 4
    }
}
