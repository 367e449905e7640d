namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Roles are numbered 1 to 3; the default 0 matches no named member.
    /// </summary>
    public enum RoleEnum
    {
        Guest = 1,
        User,
        Group
    }
}
