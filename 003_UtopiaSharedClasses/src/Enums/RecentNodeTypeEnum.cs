namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Recent node filters are numbered 0 to 2; Uploads is the default.
    /// </summary>
    public enum RecentNodeTypeEnum
    {
        Uploads,
        Downloads,
        All
    }
}
