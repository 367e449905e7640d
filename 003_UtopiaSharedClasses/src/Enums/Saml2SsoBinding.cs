namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Binding kinds: HttpRedirect is 0 and HttpPost is 1, so HttpRedirect is the default.
    /// </summary>
    public enum Saml2SsoBinding
    {
        HttpRedirect,
        HttpPost
    }
}
