namespace UtopiaSharedClasses.Enums
{
    /// <summary>
    /// Info kinds are numbered 1 to 4; the default 0 matches no named member.
    /// </summary>
    public enum TriggerInfoEnum
    {
        NodeID = 1,

        RoleID,

        WorkflowID,

        URL
    }
}
