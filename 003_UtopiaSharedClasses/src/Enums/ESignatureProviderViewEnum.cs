/*
 * Provider views are numbered from 1, so the default 0 matches no named member.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum ESignatureProviderViewEnum
    {
        View = 1,
        Edit,
        TemplateCreate,
        TemplateEdit
    }
}
