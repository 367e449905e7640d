/*
 * Opens a server file for local editing: it asks the server to check the node out, downloads the
 * file into a per-file folder under the checked-out files directory, records the copy in
 * CheckedOutFilesManager and opens it. CheckOutAsync reads any existing record first and chooses
 * between a fresh check-out, replacing an outdated copy, downloading a missing one again, or
 * reopening the current copy. The private helpers form one chain: CheckOutFileAsync marks the node
 * and asks for a password if one is needed, then DownloadFileAsync saves, records and opens the
 * file. Exceptions thrown anywhere along that chain reach CheckOutAsync and become modal warning
 * dialogs.
 */
using Serilog;
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.PlatformSpecificManagers;
using SharedLogic.Utilities;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace SharedLogic.Managers
{
    public class CheckOutManager
    {
        private const string CHECK_OUT_FAILED_ERROR_TITLE = "Failed To Check Out File";
        private const string CHECK_OUT_FAILED_ERROR_MESSAGE_TEMPLATE = "An unexpected error occured while checking out {0}.";

        /// <summary>
        /// Created on the first read of Instance and reused afterwards; the private constructor
        /// leaves Instance as the only way to get one.
        /// </summary>
        private static CheckOutManager _instance;
        private CheckOutManager() { }
        public static CheckOutManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CheckOutManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// With no local record, the file is checked out and downloaded. A record for another
        /// FileInfo.Id, or a node without checkout info, goes through the old-version prompt. A
        /// record whose local copy was deleted is dropped and the file downloaded again.
        /// Otherwise the existing copy is reopened.
        /// </summary>
        public async Task CheckOutAsync(NodeModel node)
        {
            try
            {
                var checkedOutFileInfo = await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo(node.Id);
                if (checkedOutFileInfo == null)
                {
                    await CheckOutFileAsync(node);
                }
                else if (checkedOutFileInfo.Node.FileInfo.Id != node.FileInfo.Id || node.CheckoutInfo == null)
                {
                    await HandleOldVersionCheckedOutAsync(node, checkedOutFileInfo);
                }
                else if (!File.Exists(checkedOutFileInfo.FilePath))
                {
                    // The stale record is removed before downloading, so that AddAsync in
                    // DownloadFileAsync can register the new copy in its place.
                    await CheckedOutFilesManager.Instance.RemoveAsync(node);
                    await CheckOutFileAsync(node);
                }
                else
                {
                    FileOpenUtilities.OpenFile(checkedOutFileInfo.FilePath);
                }
            }
            catch (UtopiaException e)
            {
                // UtopiaException carries a message meant for display, so it is shown unchanged.
                // It is caught before the general handler, which logs at fatal level and shows a
                // generic message naming the node.
                await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
                {
                    Title = CHECK_OUT_FAILED_ERROR_TITLE,
                    Message = e.Message,
                    AlertType = AlertTypeEnum.Warning,
                    IsModal = true
                });
            }
            catch (Exception e)
            {
                Log.Fatal(e, "CHECK_OUT_FILE_ERROR");
                await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
                {
                    Title = CHECK_OUT_FAILED_ERROR_TITLE,
                    Message = string.Format(CHECK_OUT_FAILED_ERROR_MESSAGE_TEMPLATE, node.Name),
                    AlertType = AlertTypeEnum.Warning,
                    IsModal = true
                });
            }
        }

        /// <summary>
        /// The server check-out is called only when the file has no CheckedOutByRoleID, so a node
        /// that already shows a check-out is downloaded without a second call. For a
        /// password-protected file, the download happens only if the user confirms the prompt.
        /// Cancelling does not undo a check-out made above, and nothing is downloaded.
        /// </summary>
        private static async Task CheckOutFileAsync(NodeModel node)
        {
            if (!node.FileInfo.CheckedOutByRoleID.HasValue)
            {
                await MarkNodeAsCheckedOutAsync(node);
            }
            if (await new FilePasswordController().HasPasswordAsync(node.Id))
            {
                var passwordResponse = await FilePasswordManager.Instance.GetFilePasswordFromUserAsync(node);
                if (passwordResponse.Response == DialogResponseEnum.OK)
                {
                    await DownloadFileAsync(node, passwordResponse.Text);
                }
            }
            else
            {
                await DownloadFileAsync(node, null);
            }
        }

        private static async Task DownloadFileAsync(NodeModel node, string password)
        {
            // The target is CHECKED_OUT_FILES_DIRECTORY/<FileInfo.Id>/<node name>; for example, a
            // FileInfo.Id of 42 and the name Plan.docx give .../42/Plan.docx, one folder per file
            // version.
            var checkedOutFilePath = Path.Combine(FileUtilities.CHECKED_OUT_FILES_DIRECTORY, node.FileInfo.Id.ToString(), node.Name);
            // The folder must exist before File.Delete, which throws when the directory is
            // missing, and before the download creates the file.
            Directory.CreateDirectory(Path.GetDirectoryName(checkedOutFilePath));
            // The download opens the file with FileMode.CreateNew, which fails if the file exists,
            // so a stale copy at this path is removed first; File.Delete does nothing when the
            // file is absent.
            File.Delete(checkedOutFilePath);
            await FileDownloadManager.Instance.DownloadToPathAsync(node, checkedOutFilePath, password);
            // FileDownloadManager handles download errors itself and deletes any partial file, so
            // the file existing here is the sign of success; only then is the copy recorded and
            // opened.
            if (File.Exists(checkedOutFilePath))
            {
                await CheckedOutFilesManager.Instance.AddAsync(node, checkedOutFilePath);
                FileOpenUtilities.OpenFile(checkedOutFilePath);
            }
        }

        private static async Task MarkNodeAsCheckedOutAsync(NodeModel node)
        {
            await new FileCheckInOutController().CheckInOutOperationAsync(new FileCheckInOutOperation
            {
                NodeID = long.Parse(node.Id),
                Operation = CheckInOutOperationEnum.CheckOut
            });
            // The node is fetched again after the server check-out so that its CheckoutInfo holds
            // the values the server assigned; that info is then copied onto the local node.
            var updatedNode = await new NodeController().GetAsync(node.Id);
            node.SetCheckOutInfo(updatedNode.CheckoutInfo);
        }

        private static async Task HandleOldVersionCheckedOutAsync(NodeModel node, CheckedOutFileInfo checkedOutFileInfo)
        {
            // Yes moves the old copy into a folder the user picks, then drops the record and
            // checks out again. Yes followed by a cancelled folder dialog changes nothing, keeping
            // the old copy and its record. No drops the record without saving a copy and checks
            // out again.
            var response = await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
            {
                Title = "Old Version",
                Message = $"You have have an old version of { node.Name }. Checking out out the current version will delete the old version. Would you like to save a copy of the old version before checking out the current version?",
                AlertType = AlertTypeEnum.Warning,
                ConfirmButtonTitle = "Yes",
                ShowCancelButton = true,
                CancelButtonTitle = "No",
                IsModal = true
            });
            if (response.Response == DialogResponseEnum.OK)
            {
                // SingleOrDefault throws if the dialog returns more than one path.
                var folderPath = (await DialogManager.Instance.DisplayFolderSelectDialogAsync(false)).SingleOrDefault();
                if (!string.IsNullOrEmpty(folderPath))
                {
                    // The old copy is saved under a name that GetUniqueFilename picks inside the
                    // chosen folder, so the move targets that name instead of the plain node name.
                    var saveAsFilePath = Path.Combine(folderPath, FileUtilities.GetUniqueFilename(node.Name, folderPath));
                    File.Move(checkedOutFileInfo.FilePath, saveAsFilePath);
                    await CheckedOutFilesManager.Instance.RemoveAsync(node);
                    await CheckOutFileAsync(node);
                }
            }
            else
            {
                await CheckedOutFilesManager.Instance.RemoveAsync(node);
                await CheckOutFileAsync(node);
            }
        }
    }
}
