/*
 * Returns checked-out files to the server, either uploading the edited contents as a new version
 * or checking them in without changes. Both public paths end the same way, in this order: a server
 * check-in call clears the node's checkout info, the local copy's folder may be deleted, and the
 * node's record is dropped from CheckedOutFilesManager. Checking in with changes first reads the
 * local record to choose between three outcomes: a file the user picks, a warning when the
 * recorded copy is not released, or an upload of the recorded path. Failures during upload and
 * check-in are shown as modal warning dialogs instead of being thrown to callers.
 */
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.PlatformSpecificManagers;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace SharedLogic.Managers
{
    public class CheckInManager
    {
        private const string ERROR_TITLE = "File Check In Failed";
        private const string FILE_NOT_RELEASED_ERROR_MESSAGE_TEMPLATE = "{0} is not available for check in. It is being used by another program or was recently released by another program.";
        private const string UNKNOWN_ERROR_MESSAGE_TEMPLATE = "{0} failed to check in. It may be in use by another program.";

        /// <summary>
        /// Created on the first read of Instance and reused afterwards; the private constructor
        /// leaves Instance as the only way to get one.
        /// </summary>
        private static CheckInManager _instance;
        private CheckInManager() { }
        public static CheckInManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CheckInManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Raised only after an upload of the recorded checked-out copy succeeds. It carries the
        /// record that was read before the check-in removed it from CheckedOutFilesManager. It is
        /// not raised when the user checks in a file they picked.
        /// </summary>
        public event Action<CheckedOutFileInfo> OnFileCheckedInWithChanges = delegate { };

        public async Task CheckInWithChangesAsync(NodeModel node)
        {
            var checkedOutFileInfo = await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo(node.Id);
            if (checkedOutFileInfo == null)
            {
                // With no local record, the user picks the file to upload instead; a cancelled
                // dialog yields no path and the call ends without doing anything.
                string path = (await DialogManager.Instance.DisplayFileSelectDialogAsync(false)).FirstOrDefault();
                if (!string.IsNullOrEmpty(path))
                {
                    // Passing false for deleteFile keeps the user's picked file and its folder on
                    // disk.
                    await CheckInFromFilePathAsync(node, path, false);
                }
            }
            else if (!checkedOutFileInfo.IsReleased)
            {
                // A recorded copy that is not yet released is still held by another program, so
                // the check-in is refused and nothing is uploaded.
                await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
                {
                    Title = ERROR_TITLE,
                    Message = string.Format(FILE_NOT_RELEASED_ERROR_MESSAGE_TEMPLATE, node.Name),
                    AlertType = AlertTypeEnum.Warning,
                    IsModal = true
                });
            }
            else if (await CheckInFromFilePathAsync(node, checkedOutFileInfo.FilePath, true))
            {
                // The recorded copy was uploaded with deleteFile true, so its folder is already
                // gone; the event fires only when CheckInFromFilePathAsync reports success.
                OnFileCheckedInWithChanges?.Invoke(checkedOutFileInfo);
            }
        }

        public async Task CheckInWithoutChangesAsync(NodeModel node)
        {
            try
            {
                // The server check-in runs first. If it throws, the local copy and its record are
                // left in place and HandleExceptionAsync shows the error.
                await MarkNodeAsCheckedInAsync(node);
                var checkedOutFileInfo = await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo(node.Id);
                var checkedOutFilePath = checkedOutFileInfo?.FilePath;
                // No record, or a record without a path, skips the delete, but RemoveAsync below
                // still runs.
                if (!string.IsNullOrEmpty(checkedOutFilePath))
                {
                    DeleteFileAndDirectory(checkedOutFilePath);
                }
                await CheckedOutFilesManager.Instance.RemoveAsync(node);
            }
            catch (Exception e)
            {
                await HandleExceptionAsync(e, node);
            }
        }

        /// <summary>
        /// Returns true only when the upload and check-in both succeeded. When the account requires
        /// a version comment, the user is asked for one first, and cancelling returns false with
        /// nothing uploaded. A missing account setting (null) counts as not requiring a comment,
        /// and an empty comment is then sent.
        /// </summary>
        private async Task<bool> CheckInFromFilePathAsync(NodeModel node, string filePath, bool deleteFile)
        {
            var accountSetting = SessionManager.Instance.GetAccountSettings(node.AccountID);
            if (accountSetting?.FileVersionCommentRequired == true)
            {
                DisplayDialogResponse response = await DialogManager.Instance.DisplayTextDialogAsync(new DisplayDialogRequest
                {
                    Title = "File Version Comment Required",
                    Message = $"Please enter a file version comment for { node.Name }.",
                    IsTextArea = true,
                    AlertType = AlertTypeEnum.Information,
                    ShowCancelButton = true
                });
                if (response.Response == DialogResponseEnum.OK)
                {
                    return await CheckInUpload(node, filePath, deleteFile, response.Text);
                }
            }
            else
            {
                return await CheckInUpload(node, filePath, deleteFile, "");
            }
            return false;
        }

        /// <summary>
        /// The node is marked checked in only after the upload succeeds, then the local folder is
        /// deleted if asked, then the record is removed. An upload that returns false yields false
        /// with no dialog from here. Any exception is shown by HandleExceptionAsync and also yields
        /// false, leaving the remaining steps undone.
        /// </summary>
        private async Task<bool> CheckInUpload(NodeModel node, string filePath, bool deleteFile, string fileVersionComment)
        {
            try
            {
                var uploadSuccessful = await FileUploadManager.Instance.UploadAsync(node, filePath, fileVersionComment);
                if (uploadSuccessful)
                {
                    await MarkNodeAsCheckedInAsync(node);
                    if (deleteFile)
                    {
                        DeleteFileAndDirectory(filePath);
                    }
                    await CheckedOutFilesManager.Instance.RemoveAsync(node);
                    return true;
                }
            }
            catch (Exception e)
            {
                await HandleExceptionAsync(e, node);
            }
            return false;
        }

        /// <summary>
        /// UtopiaException messages are shown to the user unchanged; any other exception is logged
        /// at fatal level and replaced by a generic message naming the node.
        /// </summary>
        private async Task HandleExceptionAsync(Exception e, NodeModel node)
        {
            var isUtopiaException = e is UtopiaException;
            if (!isUtopiaException)
            {
                Serilog.Log.Fatal(e, "CHECK_IN_FAILED_UNKNOWN_ERROR");
            }
            await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
            {
                Title = ERROR_TITLE,
                Message = isUtopiaException ? e.Message : string.Format(UNKNOWN_ERROR_MESSAGE_TEMPLATE, node.Name),
                AlertType = AlertTypeEnum.Warning,
                IsModal = true
            });
        }

        /// <summary>
        /// Tells the server to check the node in, then clears the node's local checkout info;
        /// long.Parse throws on a non-numeric Id before any server call is made.
        /// </summary>
        private async Task MarkNodeAsCheckedInAsync(NodeModel node)
        {
            await new FileCheckInOutController().CheckInOutOperationAsync(new FileCheckInOutOperation
            {
                Operation = CheckInOutOperationEnum.CheckIn,
                NodeID = long.Parse(node.Id)
            });
            node.SetCheckOutInfo(null);
        }

        /// <summary>
        /// Deletes the whole folder containing the file, recursively, not just the file itself.
        /// CheckOutManager.DownloadFileAsync stores each checked-out copy in its own folder, so
        /// this removes the copy together with that folder.
        /// </summary>
        private static void DeleteFileAndDirectory(string filePath)
        {
            Directory.Delete(Path.GetDirectoryName(filePath), true);
        }
    }
}
