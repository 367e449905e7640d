/*
 * Uploads a local file to a node on the server in three steps. First it asks the server to open an
 * upload and gets back an upload identifier. Then it sends the file in chunks, each tagged with
 * its byte offset, and finally sends a call flagged as complete. UploadAsync is the only public
 * entry point: it marks the node busy for the whole run, turns any exception into a warning
 * dialog, and reports the outcome as a bool.
 */
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.PlatformSpecificManagers;
using SharedLogic.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using FileInfo = System.IO.FileInfo;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Utilities;

namespace SharedLogic.Managers
{
    public class FileUploadManager
    {
        private const string FILE_UPLOAD_ERROR_TITLE = "File Upload Failed";
        private const string FILE_UPLOAD_ERROR_UNEXPECTED_MESSAGE = "An unexpected error occured and your file upload was not successful";

        /// <summary>
        /// Created lazily on the first read of Instance; all callers then share this one object.
        /// </summary>
        private static FileUploadManager _instance;
        private FileUploadManager() { }
        public static FileUploadManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new FileUploadManager();

                return _instance;
            }
        }

        /// <summary>
        /// Returns true only when every step finished without throwing; on failure the user sees
        /// the error and false is returned. The finally block clears OperationInProgress on both
        /// paths, so a failed upload does not leave the node marked busy.
        /// </summary>
        public async Task<bool> UploadAsync(NodeModel node, string filePath, string comment)
        {
            try
            {
                node.OperationInProgress = true;
                await UploadFileAsync(node, filePath, comment);
                return true;
            }
            catch (Exception ex)
            {
                await HandleErrorAsync(ex);
                return false;
            }
            finally
            {
                node.OperationInProgress = false;
            }

        }

        private async Task HandleErrorAsync(Exception e)
        {
            // The text of a UtopiaException is shown to the user as it is. Any other exception is
            // logged as fatal and replaced in the dialog by the generic message.
            var isUtopiaException = e is UtopiaException;
            if (!isUtopiaException)
                Serilog.Log.Fatal(e, "FILE_UPLOAD_ERROR");

            await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest()
            {
                Title = FILE_UPLOAD_ERROR_TITLE,
                Message = isUtopiaException ? e.Message : FILE_UPLOAD_ERROR_UNEXPECTED_MESSAGE,
                AlertType = AlertTypeEnum.Warning,
                IsModal = true
            });
        }

        private async Task UploadFileAsync(NodeModel node, string filePath, string comment)
        {
            UploadFileResponse uploadFileResponse = await SendUploadFileRequestAsync(node.Id, filePath, comment);
            // Chunks must go after the request call, because they carry the UploadIdentifier it
            // returns; the closing call then sends the SizeInBytes the server reported.
            await UploadFileChunksAsync(node, filePath, uploadFileResponse);

            // Notify server that all the chunks were sent
            await new FileUploadController().UploadChunkAsync(node.Id, uploadFileResponse.UploadIdentifier, 
                uploadFileResponse.SizeInBytes, true);
        }

        private async Task UploadFileChunksAsync(NodeModel node, string filePath, UploadFileResponse uploadFileResponse)
        {
            // A new status object is made for each upload, so BytesProcessed starts again at zero.
            node.FileStatus = new NodeFileStatusModel()
            {
                SizeInBytes = new FileInfo(filePath).Length
            };

            foreach (var chunk in UploadFileUtilities.GetChunks(filePath))
            {
                // Each chunk is sent with the offset reached so far, and then the counter
                // advances. For chunk lengths 4, 4 and 2, the offsets sent are 0, 4 and 8, and
                // BytesProcessed ends at 10.
                await new FileUploadController().UploadChunkAsync(node.Id, uploadFileResponse.UploadIdentifier, node.FileStatus.BytesProcessed, false, chunk);
                node.FileStatus.BytesProcessed += chunk.Length;
            }
        }

        private async Task<UploadFileResponse> SendUploadFileRequestAsync(string nodeID, string filePath, string comment)
        {
            var fileInfo = new FileInfo(filePath);
            var uploadRequest = new UploadRequest()
            {
                NodeID = nodeID,
                Length = fileInfo.Length,
                Comment = comment,
            };
            // The controller takes a list of requests, but only one is sent here, so the first
            // response belongs to this file.
            var response = await new FileUploadController().RequestFileUploadAsync(new List<UploadRequest>() { uploadRequest });
            return response[0];
        }
    }
}
