/*
 * Sort orders come in pairs: ascending takes an even value and descending the next odd one. So
 * value / 2 gives the pair and value % 2 the direction; SizeDescending (15) is pair 7, direction
 * 1.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum OrderEnum
    {
        DefaultAscending = 0,
        DefaultDescending = 1,
        NameAscending = 2,
        NameDescending = 3,
        CreatedByAscending = 4,
        CreatedByDescending = 5,
        CreatedOnAscending = 6,
        CreatedOnDescending = 7,
        TypeAscending = 8,
        TypeDescending = 9,
        DeletedOnAscending = 10,
        DeletedOnDescending = 11,
        UserNameAscending = 12,
        UserNameDescending = 13,
        SizeAscending = 14,
        SizeDescending = 15,
        ModifiedOnAscending = 16,
        ModifiedOnDescending = 17,
    }
}
