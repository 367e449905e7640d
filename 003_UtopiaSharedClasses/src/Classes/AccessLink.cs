namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Base of the links sent to people outside the account; each kind adds what it grants.
    /// </summary>
    public class AccessLink
    {
    }
}
