/*
 * Authentication types are numbered 0 to 3; an unset value reads as System.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum AuthenticationTypeEnum
    {
        System,
        Username_Password,
        SSO_Saml,
        AccessLink
    }
}
