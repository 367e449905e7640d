namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Signature methods are numbered 0 to 2; Any is 0 and so the default.
    /// </summary>
    public enum SamlSignatureMethodTypeEnum
    {
        Any,
        RsaSha1,
        RsaSha256
    }
}
