namespace UtopiaSharedClasses.Enums
{
    // The system action enum must be kept in sync with what's on the database
    // If changes are made, the database needs to be updated to keep the keys in sync
    public enum SystemActionEnum
    {
        ///
        /// General operations
        ///

        Create = 1,
        Read,
        Update,
        Delete,
        ApplyTemplate,
        Restore,
        Purged,
        Copy,
        Append,
        Expired,
        Failed,
        PreNotify,
        Move,
        Watermark,

        ///
        /// File Operations
        ///
        FileUpload = 100,
        FileDownload,
        FileCheckOut,
        FileCheckIn,
        FileView,

        ///
        /// Legacy Nodes
        ///
        NodeLegacyMappingCreated = 204,

        ///
        /// Emails
        ///

        EmailQueued = 300,
        EmailSent,

        ///
        /// Shares
        ///
        Share = 400,

        ///
        /// Account
        ///
        AddedToAccount = 500,

        ///
        /// Password
        ///
        PasswordSet = 600,
        /// <summary>
        /// PasswordUpdated is 601 and PasswordRemoved is 602.
        /// </summary>
        PasswordUpdated,
        PasswordRemoved,

        ///
        /// Login
        ///
        Login = 700,
        /// <summary>
        /// FailedLogin is 701.
        /// </summary>
        FailedLogin,

        ///
        /// Completed
        ///
        Completed = 800,

        ///
        /// Workflow
        ///
        WorkflowCurrentStageChanged = 900,
        /// <summary>
        /// The workflow names continue from 901 to 905.
        /// </summary>
        OnApproval,
        Approved,
        Rejected,
        BeforeTimeframe,
        AfterPastDue,

        // Policy changed for a node
        SecurityPolicyChanged = 1000,
        ApproveRequest = 1001,
        Assignment = 1002,

        Migrate = 1100,

        ///
        /// eSignatures
        ///
        Suspended = 1200,
        InProgress = 1201
    }
}
