namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Identity kinds: Username is 0 and RoleID is 1, so Username is the default.
    /// </summary>
    public enum SamlIdentityTypeEnum
    {
        Username,
        RoleID
    }
}
