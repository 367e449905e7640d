namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Link states with explicit values 0 to 5. OK is 0, so the default reads as OK.
    /// </summary>
    public enum NodeLinkStatusEnum
    {
        OK = 0,
        NeedsObjectTypeMapping = 1,
        ObjectTypeMissingIDField = 2,
        MultipleMatchingMappings = 3,
        NodePermissionMissing = 4,
        MappingCreationFieldNotFoundOnObject = 5
    }
}
