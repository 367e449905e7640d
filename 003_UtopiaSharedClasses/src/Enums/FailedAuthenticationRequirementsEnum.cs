namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Unmet authentication requirements, numbered 0 to 6; an unset value reads as None.
    /// </summary>
    public enum FailedAuthenticationRequirementsEnum
    {
        None,
        SecurityCode,
        LimitedAccess,
        SecurityCodeAndLimitedAccess,
        Credentials,
        AdditionalInformation,
        MaxTimeoutSession
    }
}
