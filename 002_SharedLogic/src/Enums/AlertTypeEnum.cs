namespace SharedLogic.Enums
{
    /// <summary>
    /// This is an enum of the valid notification types
    /// </summary>
    public enum AlertTypeEnum
    {
        /// <summary>
        /// The values are set explicitly, so reordering the members does not change them.
        /// </summary>
        Information = 0,
        Warning = 1,
        Error = 2
    }
}
