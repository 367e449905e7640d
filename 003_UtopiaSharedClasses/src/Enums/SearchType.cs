namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Search kinds are numbered 0 to 2; Default is 0 and so the default value.
    /// </summary>
    public enum SearchType
    {
        Default,
        SmartSearch,
        DefaultSearchAfter
    }
}
