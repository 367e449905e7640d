using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using SharedLogic.Managers;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace SharedLogic.APIAccess.Controllers
{
    /// <summary>
    /// This class represents the connection to the FileDownload controller on the endpoints
    /// </summary>
    public class FileDownloadController : ControllerBase
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public FileDownloadController() : base("api/FileDownload")
        {

        }

        /// <summary>
        /// This function downloads a file given a nodeID
        /// </summary>
        /// <param name="nodeID"></param>
        /// <param name="password"></param>
        /// <param name="fileVersionId"></param>
        /// <returns></returns>
        public async Task<Stream> DownloadAsync(string nodeID, string password = null, long? fileVersionId = null)
        {
            // The access token goes in the query string rather than a header, so the returned
            // stream can be fetched with a plain URL built here. The token is awaited first
            // because the session manager may refresh it.
            var url = "/" + nodeID + "?accessToken=" + (await SessionManager.Instance.GetAccessTokenAsync());
            // An empty password is treated the same as no password, so no password parameter is
            // sent.
            if (!String.IsNullOrEmpty(password))
                url = url + "&password=" + Uri.EscapeDataString(password);
            if (fileVersionId != null)
            {
                // Leaving out the version id lets the server pick which version to return.
                url = url + string.Format("&fileVersionId={0}", fileVersionId.Value);
            }
            return await SendAndGetStreamAsync(HttpMethod.Get, url);
        }

    }
}
