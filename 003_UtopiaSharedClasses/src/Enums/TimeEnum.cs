namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Time units numbered 0 to 5, from Minutes to Years; Minutes is the default.
    /// </summary>
    public enum TimeEnum
    {
        Minutes,
        Hours,
        Days,
        Weeks,
        Months,
        Years,
    }
}
