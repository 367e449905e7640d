/*
 * Audit log sort orders come in field pairs: each ascending member takes an even value and its
 * descending partner the next odd value, from 0 to 11.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum AuditLogOrderEnum
    {
        DateAscending,
        DateDescending,
        UserAscending,
        UserDescending,
        ActionAscending,
        ActionDescending,
        CategoryAscending,
        CategoryDescending,
        SystemAscending,
        SystemDescending,
        IpAddressAscending,
        IpAddressDescending
    }
}
