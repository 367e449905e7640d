namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Priority levels 0 to 3 in rising order; None is the default.
    /// </summary>
    public enum PriorityEnum
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }
}
