namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Sixteen comparison operators numbered 0 to 15 by position; an unset value reads as Contains.
    /// </summary>
    public enum FilterComparatorEnum
    {
        Contains,
        Equals,
        GreaterThan,
        LessThan,
        NotEqual,
        NotContain,
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        EndsWith,
        StartsWith,
        WithInPast,
        Matches,
        Has,
        ContainsWords,
        MatchPhrase,
        Like
    }
}
