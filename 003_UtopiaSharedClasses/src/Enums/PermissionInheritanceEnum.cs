namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Default is 0 and AppliesToSelfOnly is pinned to 20; the values between them are unnamed.
    /// </summary>
    public enum PermissionInheritanceEnum
    {
        Default = 0,
        AppliesToSelfOnly = 20
    }
}
