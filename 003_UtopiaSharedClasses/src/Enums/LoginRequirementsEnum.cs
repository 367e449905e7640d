namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Login requirement kinds are numbered 0 to 7 by position; PasswordComplexity is the default.
    /// </summary>
    public enum LoginRequirementsEnum
    {
        PasswordComplexity,
        PasswordExpiration,
        IPAddress,
        LoginTime,
        MoblieAppMFA,
        EmailMFA,
        ConcurrentLicensing,
        SSO
    }
}
