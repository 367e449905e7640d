namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Signer is 1 and CarbonCopy is 2; the default 0 matches no named member.
    /// </summary>
    public enum ESignatureSignerTypeEnum
    {
        Signer = 1,
        CarbonCopy,
    }
}
