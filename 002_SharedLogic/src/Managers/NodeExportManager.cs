/*
 * Writes a server node to the local disk. A file node is downloaded to one path. A drawer or
 * folder node becomes a directory, which is filled by fetching its children page by page and
 * recursing into each one; nodes of any other type are skipped. Password-protected files prompt
 * the user first, and every name that is appended passes through CombineWithinFolder, which
 * refuses names that resolve outside the target directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;

namespace SharedLogic.Managers
{
    public class NodeExportManager
    {
        private static NodeExportManager _instance;
        private NodeExportManager() { }

        public static NodeExportManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new NodeExportManager();
                return _instance;
            }
        }

        /// <summary>
        /// File is listed here too, but DownloadNodeAndChildren tests for File first, so only
        /// drawers and folders reach DownloadFolderAsync.
        /// </summary>
        private static IReadOnlyCollection<NodeEnum> EXPORTABLE_CONTAINER_NODE_TYPES = new HashSet<NodeEnum>()
        {
            NodeEnum.Drawer,
            NodeEnum.File,
            NodeEnum.Folder
        };

        /// <summary>
        /// When nameAlreadyInPath is true, path is taken as the node's own final location;
        /// otherwise the node's name is appended. Children always have their names appended.
        /// </summary>
        public async Task ExportNodeToPathAsync(NodeModel node, string path, bool nameAlreadyInPath)
        {
            await DownloadNodeAndChildren(node, path, nameAlreadyInPath);
        }

        private async Task DownloadNodeAndChildren(Node node, string path, bool nameAlreadyInPath)
        {
            if (node.SystemType == NodeEnum.File)
                await DownloadFileAsync(node, path, nameAlreadyInPath);
            else if (EXPORTABLE_CONTAINER_NODE_TYPES.Contains(node.SystemType))
            {
                await DownloadFolderAsync(node, path, nameAlreadyInPath);
            }
        }

        private async Task DownloadFolderAsync(Node node, string path, bool nameAlreadyInPath)
        {
            var folderPath = nameAlreadyInPath ? path : CombineWithinFolder(path, node.Name);
            Directory.CreateDirectory(folderPath);

            int start = 0;
            // Children are fetched 50 at a time, and a short page ends the walk without another
            // call. With 120 children the pages hold 50, 50 and 20, and the third page, being
            // under 50, stops the loop.
            int count = 50;
            List<Node> childrenBatch = await new NodeController().GetChildren(node.Id, start, count);
            while (childrenBatch.Count > 0)
            {
                foreach (var child in childrenBatch)
                {
                    await DownloadNodeAndChildren(child, folderPath, false);
                }

                start += count;
                childrenBatch = childrenBatch.Count >= count ? await new NodeController().GetChildren(node.Id, start, count) : new List<Node>();
            }    
        }

        private async Task DownloadFileAsync(Node node, string destinationPath, bool nameAlreadyInPath = false)
        {
            if (!nameAlreadyInPath)
                destinationPath = CombineWithinFolder(destinationPath, node.Name);

            if (await new FilePasswordController().HasPasswordAsync(node.Id))
            {
                // If the user does not confirm the password dialog, the file is skipped without an
                // error and the export goes on.
                var response = await FilePasswordManager.Instance.GetFilePasswordFromUserAsync(node);
                if (response.Response == DialogResponseEnum.OK)
                {
                    await FileDownloadManager.Instance.DownloadToPathAsync(node, destinationPath, response.Text);
                }
            }
            else
            {
                await FileDownloadManager.Instance.DownloadToPathAsync(node, destinationPath, null);
            }
        }

        /// <summary>
        /// Throws IOException when the name resolves outside basePath. With basePath C:\out, the
        /// name ..\x resolves to C:\x and is refused, while the name a gives C:\out\a. The trailing
        /// separator added to the base stops a sibling such as C:\out2 from passing the prefix
        /// test, and the test ignores case.
        /// </summary>
        private static string CombineWithinFolder(string basePath, string name)
        {
            var combinedPath = Path.Combine(basePath, name);
            var baseFullPath = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFullPath += Path.DirectorySeparatorChar;

            if (!Path.GetFullPath(combinedPath).StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                throw new IOException($"The name \"{name}\" does not resolve to a path inside \"{basePath}\".");

            return combinedPath;
        }
    }
}
