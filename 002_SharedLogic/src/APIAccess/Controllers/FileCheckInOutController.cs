/*
 * Typed client for api/FileCheckInOut. A GET lists the user's checked-out files. A POST sends a
 * check-in or check-out operation as JSON and returns the affected Node from the reply.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;

namespace SharedLogic.APIAccess.Controllers
{
    public class FileCheckInOutController : ControllerBase
    {
        public FileCheckInOutController()
            : base("api/FileCheckInOut")
        {
            // empty
        }
        public async Task<IEnumerable<CheckedOutFile>> GetUserCheckoutFilesAsync()
        {
            return await SendAsync<IEnumerable<CheckedOutFile>>(HttpMethod.Get);
        }

        public async Task<Node> CheckInOutOperationAsync(FileCheckInOutOperation fileCheckInOutOperation)
        {
            return await SendAsync<Node>(HttpMethod.Post, toBeJSON: fileCheckInOutOperation);
        }
    }
}
