/*
 * Providers are numbered 1 to 4; the default 0 matches no named member.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum ExternalAuthenticationTypeEnum
    {
        GoogleDrive = 1,
        OneDrive = 2,
        Docusign = 3,
        RightSignature = 4
    }
}
