/*
 * Fixed groupings of NodeEnum values that mark node types as directory, shareable, data, template,
 * non-container or searchable. Callers test a type for membership in these static sets.
 */
using System.Collections.Generic;

namespace UtopiaSharedClasses.Enums
{
    public class NodeEnumProperties
    {
        public static readonly NodeEnum[] DirectoryNodeTypes = { NodeEnum.Account, NodeEnum.Cabinet, NodeEnum.Drawer, NodeEnum.Folder, NodeEnum.GDWorkspace, NodeEnum.ODWorkspace, NodeEnum.Shared, NodeEnum.TemplateLibrary, NodeEnum.Template, NodeEnum.TemplateFolder };

        public static readonly IReadOnlyList<NodeEnum> ShareableWithGuestNodeTypes = new List<NodeEnum>() { NodeEnum.Drawer, NodeEnum.Folder, NodeEnum.File };

        /// <summary>
        /// Built by copying ShareableWithGuestNodeTypes and then adding Account and Cabinet, giving
        /// five types. Static field initializers run in textual order, so this line depends on
        /// ShareableWithGuestNodeTypes being declared above it.
        /// </summary>
        public static readonly IReadOnlyList<NodeEnum> ShareableNodeTypes = new List<NodeEnum>(ShareableWithGuestNodeTypes) { NodeEnum.Account, NodeEnum.Cabinet };

        public static readonly IReadOnlyList<NodeEnum> DataNodeTypes = new List<NodeEnum>() { NodeEnum.Account, NodeEnum.Cabinet, NodeEnum.Drawer, NodeEnum.Folder, NodeEnum.File, NodeEnum.Record };

        public static readonly IReadOnlyList<NodeEnum> NodeTemplateTypes = new List<NodeEnum>() { NodeEnum.TemplateLibrary, NodeEnum.Template, NodeEnum.TemplateFolder, NodeEnum.TemplateFile, NodeEnum.PredefinedDocument };

        public static readonly IReadOnlyList<NodeEnum> NonContainerNodeTypes = new List<NodeEnum>() { NodeEnum.File, NodeEnum.TemplateFile, NodeEnum.PredefinedDocument, NodeEnum.Record };

        public static readonly IReadOnlyCollection<NodeEnum> SearchableItemTypes = new List<NodeEnum>() { NodeEnum.Account, NodeEnum.Cabinet, NodeEnum.Drawer, NodeEnum.Folder, NodeEnum.File, NodeEnum.Record };
    }
}
