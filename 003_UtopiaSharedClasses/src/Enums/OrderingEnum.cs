namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Direction values: None is 0, Asc is 1 and Desc is 2; None is the default.
    /// </summary>
    public enum OrderingEnum
    {
        None = 0,
        Asc = 1,
        Desc = 2
    }
}
