namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Profile filters: NoneSet is 0 and AnySet is 1, so NoneSet is the default.
    /// </summary>
    public enum ProfileFilterEnum
    {
        NoneSet,
        AnySet
    }
}
