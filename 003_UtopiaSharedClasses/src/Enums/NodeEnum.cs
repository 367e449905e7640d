/*
 * Explicit starts at 1, 4 and 11 group the node kinds. The rest count up to Record at 18, which
 * leaves 3 and 8 to 10 unused.
 */
namespace UtopiaSharedClasses.Enums
{
    public enum NodeEnum
    {
        // Account container
        Account = 1,
        Shared,
        // Drawer container
        Cabinet = 4,
        Drawer,
        Folder,
        File,
        // Template container
        TemplateLibrary = 11,
        Template,
        TemplateFolder,
        TemplateFile,
        // Others
        PredefinedDocument,
        GDWorkspace,
        ODWorkspace,
        Record
    }
}
