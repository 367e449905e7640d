namespace SharedLogic.Classes
{
    /// <summary>
    /// This enum contains the valid dialog responses
    /// </summary>
    public enum DialogResponseEnum
    {
        /// <summary>
        /// The values start at 1, so the default value 0 is not a valid response.
        /// </summary>
        OK = 1,
        Cancel,
        Skip,
        No
    }
}
