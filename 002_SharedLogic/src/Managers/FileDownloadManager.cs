/*
 * Downloads server files to local disk: single files to an exact path, to a unique name in a given
 * folder, or to a folder the user picks, plus zip archives of several nodes and a text file of
 * system logs. Single-file downloads set the node's in-progress flag for their whole duration. For
 * NodeModel nodes, they also report byte progress through FileStatus while the stream is copied.
 * When a node or zip download fails, the partial file is deleted and the error is shown as a modal
 * warning rather than thrown, so the returned path can name a file that does not exist.
 */
using Serilog;
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.PlatformSpecificManagers;
using SharedLogic.Utilities;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Utilities;

namespace SharedLogic.Managers
{
    public class FileDownloadManager
    {
        private const string FILE_DOWNLOAD_FAILED_ALERT_TITLE = "File Download Failed";
        private const string FILE_DOWNLOAD_FAILED_ALERT_MESSAGE_TEMPLATE = "{0} could not be downloaded.";
        private const string SYSTEM_LOGS_FILE_NAME = "SystemLogs.txt";
        private const string ZIP_FILE_DOWNLOAD_FAILED_ALERT_TITLE = "Zip File Download Failed";
        private const string ZIP_FILE_DOWNLOAD_FAILED_ALERT_MESSAGE_TEMPLATE = "Your files could not be downloaded.";
        private const string ZIP_FILE_FILENAME = "TeldarixDownloads.zip";

        private static FileDownloadManager _instance;
        private FileDownloadManager() { }
        public static FileDownloadManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FileDownloadManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Downloads to a unique file name for node.Name inside directoryPath. The path is returned
        /// even if the download failed, because errors are shown and swallowed below. The finally
        /// block clears the in-progress flag and FileStatus on every exit.
        /// </summary>
        public async Task<string> DowloadToDirectoryAsync(Node node, string directoryPath, string password = null, long? fileVersionID = null)
        {
            try
            {
                SetOperationInProgress(node, true);
                string filePath = GenerateFilePath(node.Name, directoryPath);
                await DownloadToFilePathAsync(node, password, fileVersionID, filePath);
                return filePath;
            }
            finally
            {
                SetOperationInProgress(node, false);
            }
        }

        /// <summary>
        /// Writes to the caller's exact path, which must not already exist, because the file is
        /// opened with FileMode.CreateNew.
        /// </summary>
        public async Task<string> DownloadToPathAsync(Node node, string filePath, string password = null, long? fileVersionID = null)
        {
            try
            {
                SetOperationInProgress(node, true);
                await DownloadToFilePathAsync(node, password, fileVersionID, filePath);
                return filePath;
            }
            finally
            {
                SetOperationInProgress(node, false);
            }
        }

        /// <summary>
        /// Returns null when the user cancels the folder dialog, and nothing is downloaded; the
        /// in-progress flag is still set and cleared around the dialog.
        /// </summary>
        public async Task<string> DownloadAsync(NodeModel node, string password = null, long? fileVersionID = null)
        {
            try
            {
                SetOperationInProgress(node, true);
                var filePath = await GetUserSelectedFilePathAsync(node.Name);
                if (!string.IsNullOrEmpty(filePath))
                {
                    await DownloadToFilePathAsync(node, password, fileVersionID, filePath);
                }
                return filePath;
            }
            finally
            {
                SetOperationInProgress(node, false);
            }
        }

        /// <summary>
        /// Zip downloads set no in-progress state. Returns null on a cancelled folder dialog;
        /// otherwise it returns the zip's full path, whether or not the download succeeded.
        /// </summary>
        public async Task<string> DownloadZipAsync(IEnumerable<string> nodeIDs)
        {
            var folderPath = ( await DialogManager.Instance.DisplayFolderSelectDialogAsync(false)).FirstOrDefault();
            if (string.IsNullOrEmpty(folderPath))
            {
                return null;
            }
            // The zip's base name goes through GetUniqueFilename for the chosen folder before use,
            // since the file is later created with FileMode.CreateNew.
            var zipFileName = FileUtilities.GetUniqueFilename(ZIP_FILE_FILENAME, folderPath);
            var zipFilePath = Path.GetFullPath(Path.Combine(folderPath, zipFileName));
            await DownloadZipToFilePathAsync(nodeIDs, zipFilePath);
            return zipFilePath;
        }

        /// <summary>
        /// Returns null on a cancelled dialog. File.CreateText creates or overwrites the file
        /// before the whole string is written. Unlike the downloads, write errors here are not
        /// caught and reach the caller.
        /// </summary>
        public async Task<string> DownloadSystemLogs(string systemLogsContent)
        {
            string filePath = await GetUserSelectedFilePathAsync(SYSTEM_LOGS_FILE_NAME);
            if (string.IsNullOrEmpty(filePath))
            {
                return filePath;
            }
            using (StreamWriter systemLogsFileWriter = File.CreateText(filePath))
            {
                await systemLogsFileWriter.WriteAsync(systemLogsContent);
            }
            return filePath;
        }

        private async Task DownloadToFilePathAsync(Node node, string password, long? fileVersionID, string filePath)
        {
            try
            {
                // The server stream is obtained before the local file is created, so a failing
                // request leaves no file behind. FileMode.CreateNew throws if filePath already
                // exists, and that error falls to the general catch, where it is logged.
                using (var downloadStream = await new FileDownloadController().DownloadAsync(node.Id, password, fileVersionID))
                using (var fileStream = new FileStream(filePath, FileMode.CreateNew))
                using (var newFileStream = new ProgressStream(fileStream))
                {
                    // Progress is tracked only for NodeModel. FileStatus starts with the file's
                    // total size, and each write through ProgressStream sets BytesProcessed to the
                    // bytes written so far, e.g. 3,000,000 of 10,000,000.
                    if (node is NodeModel)
                    {
                        (node as NodeModel).FileStatus = new NodeFileStatusModel
                        {
                            SizeInBytes = node.FileInfo.SizeInBytes
                        };
                        newFileStream.BytesWritten += (sender, e) =>
                        {
                            (node as NodeModel).FileStatus.BytesProcessed = newFileStream.Position;
                        };
                    }
                    try
                    {
                        await downloadStream.CopyToAsync(newFileStream);
                    }
                    catch
                    {
                        // A broken stream leaves no partial file to be taken for the download.
                        fileStream.Dispose();
                        // The file stream is disposed first so that its open handle does not block
                        // the delete; rethrowing passes the error to the handlers below, which
                        // show the dialog.
                        File.Delete(filePath);
                        throw;
                    }
                }
            }
            catch (UtopiaException e)
            {
                // Errors are shown, not rethrown: UtopiaException messages appear unchanged, and
                // anything else is logged at fatal level with a generic message naming the node.
                await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
                {
                    Title = FILE_DOWNLOAD_FAILED_ALERT_TITLE,
                    Message = e.Message,
                    AlertType = AlertTypeEnum.Warning,
                    IsModal = true
                });
            }
            catch (System.Exception e)
            {
                Log.Fatal(e, "FILE_DOWNLOAD_ERROR");
                await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
                {
                    Title = FILE_DOWNLOAD_FAILED_ALERT_TITLE,
                    Message = string.Format(FILE_DOWNLOAD_FAILED_ALERT_MESSAGE_TEMPLATE, node.Name),
                    AlertType = AlertTypeEnum.Warning,
                    IsModal = true
                });
            }
        }

        /// <summary>
        /// Works like DownloadToFilePathAsync for a zip of several nodes, but without progress
        /// reporting; a partial zip is deleted on a copy failure, and every error ends in a dialog.
        /// </summary>
        private async Task DownloadZipToFilePathAsync(IEnumerable<string> nodeIDs, string filePath)
        {
            try
            {
                using (var downloadStream = await new ZipFileDownloadController().DownloadAsync(nodeIDs))
                using (var newFileStream = new FileStream(filePath, FileMode.CreateNew))
                {
                    try
                    {
                        await downloadStream.CopyToAsync(newFileStream);
                    }
                    catch
                    {
                        newFileStream.Dispose();
                        File.Delete(filePath);
                        throw;
                    }
                }
            }
            catch (UtopiaException e)
            {
                await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
                {
                    Title = ZIP_FILE_DOWNLOAD_FAILED_ALERT_TITLE,
                    Message = e.Message,
                    AlertType = AlertTypeEnum.Warning,
                    IsModal = true
                });
            }
            catch (System.Exception e)
            {
                Log.Fatal(e, "ZIP_FILE_DOWNLOAD_ERROR");
                await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
                {
                    Title = ZIP_FILE_DOWNLOAD_FAILED_ALERT_TITLE,
                    Message = ZIP_FILE_DOWNLOAD_FAILED_ALERT_MESSAGE_TEMPLATE,
                    AlertType = AlertTypeEnum.Warning,
                    IsModal = true
                });
            }
        }

        /// <summary>
        /// Returns null when the folder dialog is cancelled or returns no path; otherwise it
        /// returns a unique path for the desired name in the chosen folder.
        /// </summary>
        private async Task<string> GetUserSelectedFilePathAsync(string desiredFileName)
        {
            var directoryPath = (await DialogManager.Instance.DisplayFolderSelectDialogAsync(false)).FirstOrDefault();
            if (string.IsNullOrEmpty(directoryPath))
            {
                return null;
            }
            return GenerateFilePath(desiredFileName, directoryPath);
        }

        /// <summary>
        /// Uses FileUtilities.GetUniqueFilename to pick the name inside directoryPath; the
        /// resulting path is later opened with FileMode.CreateNew, which fails if that name is
        /// taken.
        /// </summary>
        private string GenerateFilePath(string desiredFileName, string directoryPath)
        {
            var fileName = FileUtilities.GetUniqueFilename(desiredFileName, directoryPath);
            return Path.Combine(directoryPath, fileName);
        }

        /// <summary>
        /// Plain Node instances are ignored. Setting true keeps any existing FileStatus. Setting
        /// false also clears FileStatus, so the progress from a finished download is dropped when
        /// the operation ends.
        /// </summary>
        private void SetOperationInProgress(Node node, bool operationInProgress)
        {
            if (node is NodeModel)
            {
                (node as NodeModel).OperationInProgress = operationInProgress;
                (node as NodeModel).FileStatus = operationInProgress ? (node as NodeModel).FileStatus : null;
            }
        }
    }
}
