using System;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using System.Net.Http;

namespace SharedLogic.APIAccess.Controllers
{
    /// <summary>
    /// This class represents the connection to the FilePassword controller on the endpoints
    /// </summary>
    public class FilePasswordController : ControllerBase
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public FilePasswordController() : base("api/FilePassword") { }

        /// <summary>
        /// This function checks of a file has password protection
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public async Task<bool> HasPasswordAsync(string nodeID)
        {
            // The node id is appended as is, with no URL encoding.
            string url = "/" + nodeID;
            // The response body is read as a single boolean, true when the file needs a password.
            return await this.SendAsync<bool>(HttpMethod.Get, url, null);
        }

    }
}
