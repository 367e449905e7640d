namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Sixteen filter fields numbered 0 to 15 by position; an unset value reads as Name.
    /// </summary>
    public enum FilterTypeEnum
    {
        Name,
        ProfileValue,
        CreatedByName,
        Path,
        DateCreated,
        Type,
        FullText,
        DeletedOn,
        Username,
        Comment,
        Container,
        DateModified,
        Profile,
        ProfileItem,
        CreatedByUserID,
        ParentID
    }
}
