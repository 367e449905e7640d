using SharedLogic.Managers;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;

namespace SharedLogic.APIAccess.Controllers
{
    /// <summary>
    /// This class represents the connection to the FileUpload controller on the endpoints
    /// </summary>
    public class FileUploadController : ControllerBase
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public FileUploadController() : base("api/FileUpload") { }

        /// <summary>
        /// This function requests file upload
        /// </summary>
        /// <param name="uploadRequests"></param>
        /// <param name="requestTimeout"></param>
        /// <returns></returns>
        public async Task<List<UploadFileResponse>> RequestFileUploadAsync(List<UploadRequest> uploadRequests, TimeSpan? requestTimeout = null)
        {
            // A null relative URL posts to the controller root. The list is sent in one request,
            // and one response is expected for each request.
            return await this.SendAsync<List<UploadFileResponse>>(HttpMethod.Post, null, uploadRequests, requestTimeout);
        }

        /// <summary>
        /// This function uploads a chunk
        /// </summary>
        /// <param name="id"></param>
        /// <param name="uploadIdentifier"></param>
        /// <param name="index"></param>
        /// <param name="complete"></param>
        /// <param name="chunk"></param>
        /// <param name="requestTimeout"></param>
        /// <returns></returns>
        public async Task UploadChunkAsync(string id, string uploadIdentifier, long index, bool complete, byte[] chunk = null, TimeSpan? requestTimeout = null)
        {
            // Every value goes into the query string and only the chunk bytes go in the body.
            // Complete marks the last chunk, and index gives its position in the file.
            var urlParams = $"?id={id}&uploadIdentifier={uploadIdentifier}&index={index}&complete={complete}";
            // Each chunk gets its own timeout, so a large chunk on a slow link may need a longer
            // one.
            await this.SendAsync(HttpMethod.Put, urlParams, null, chunk, requestTimeout);
        }

        /// <summary>
        /// This function deletes a node
        /// </summary>
        /// <param name="nodeID"></param>
        /// <param name="uploadIdentifier"></param>
        /// <param name="requestTimeout"></param>
        /// <returns></returns>
        public async Task DeleteAsync(string nodeID, string uploadIdentifier, TimeSpan? requestTimeout = null)
        {
            // Both the node id and the upload identifier are needed to delete a node from an
            // upload.
            var urlParams = "?id=" + nodeID + "&uploadIdentifier=" + uploadIdentifier;
            // Deleting with the same identifier as the upload abandons that upload.
            await this.SendAsync(HttpMethod.Delete, urlParams, null, null, requestTimeout);
        }
    }
}
