namespace UtopiaSharedClasses.Enums
{
    // The email type must be kept in sync with what's on the database
    // If changes are made, the database needs to be updated to keep the keys in sync
    public enum EmailEnum
    {
        NewAccount = 1,
        NewUser,
        Status,
        PasswordReset = 5,
        TestEmail,
        MfaAuthCode,
        MfaQrCode,
        NewDocumentRequest,
        Workflow,
        EmailFiles,
        Share,
        EmailSettingFailure,
        AccessLink,
    }
}
