/*
 * Requests a single zip download for several nodes and returns the response stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using SharedLogic.Managers;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace SharedLogic.APIAccess.Controllers
{
    public class ZipFileDownloadController : ControllerBase
    {
        public ZipFileDownloadController() : base("api/ZipFileDownload")
        {

        }

        public async Task<Stream> DownloadAsync(IEnumerable<string> nodeIDs)
        {
            // An access token is fetched on each call and placed in the query string with the ids
            // joined by commas: ids a and b give ids=a,b, and an empty list sends ids with no
            // value.
            var url = "?accessToken=" + (await SessionManager.Instance.GetAccessTokenAsync()) + "&ids=" + string.Join(",", nodeIDs);
            return await SendAndGetStreamAsync(HttpMethod.Get, url);
        }
    }
}
