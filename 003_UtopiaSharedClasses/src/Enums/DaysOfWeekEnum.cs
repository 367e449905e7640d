/*
 * Bit-flag day set in which days combine, so Monday | Friday is 34; 0 means no day.
 */
namespace UtopiaSharedClasses.Enums
{
    using System;

    [Flags]
    public enum DaysOfWeekEnum
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }
}
