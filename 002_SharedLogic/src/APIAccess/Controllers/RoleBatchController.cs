/*
 * Posts lists of role batch items to the Query and Add sub-routes of the role batch endpoint and
 * returns the deserialized reply.
 */
using UtopiaSharedClasses.Classes;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;

namespace SharedLogic.APIAccess.Controllers
{
    public class RoleBatchController : ControllerBase
    {
        public RoleBatchController() : base("api/RoleBatch")
        {

        }

        /// <summary>
        /// Query yields plain roles rather than per-item batch responses, so the result does not
        /// show which request item each role answers.
        /// </summary>
        public async Task<List<Role>> Query(List<BatchItem<Role>> batchItems)
        {
            var url = "/Query";
            return await this.SendAsync<List<Role>>(HttpMethod.Post, url, batchItems);
        }
        public async Task<List<BatchItemResponse<Role>>> Add(List<BatchItem<Role>> batchItems, System.TimeSpan? requestTimeout = default(System.TimeSpan?))
        {
            var url = "/Add";
            return await this.SendAsync<List<BatchItemResponse<Role>>>(HttpMethod.Post, url, batchItems, requestTimeout);
        }
    }
}
