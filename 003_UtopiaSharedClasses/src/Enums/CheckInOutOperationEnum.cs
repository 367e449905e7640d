namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Check-in is 0 and check-out is 1; the trailing comma adds no member.
    /// </summary>
    public enum CheckInOutOperationEnum
    {
        CheckIn,
        CheckOut,
    }
}
