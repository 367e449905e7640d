namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Identity location: Subject is 0 and Attribute is 1, so Subject is the default.
    /// </summary>
    public enum SamlIdentityLocationTypeEnum
    {
        Subject,
        Attribute
    }
}
