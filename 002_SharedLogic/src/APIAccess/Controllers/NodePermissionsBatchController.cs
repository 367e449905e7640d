/*
 * Wraps the node permission batch endpoint: each method posts its whole list of batch items as the
 * request body to a sub-route and returns the per-item permission responses.
 */
using UtopiaSharedClasses.Classes;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using UtopiaSharedClasses.Enums;

namespace SharedLogic.APIAccess.Controllers
{
    public class NodePermissionsBatchController : ControllerBase
    {
        public NodePermissionsBatchController() : base("api/NodePermissionBatch") { }

        public async Task<IEnumerable<BatchItemResponse<Permission>>> Query(List<BatchItem<long>> batchItems)
        {
            var url = "/Query";
            return await this.SendAsync<IEnumerable<BatchItemResponse<Permission>>>(HttpMethod.Post, url, batchItems);
        }

        /// <summary>
        /// Only Create accepts a request timeout; Query sends without one and so relies on the base
        /// class default.
        /// </summary>
        public async Task<IEnumerable<BatchItemResponse<Permission>>> Create(List<BatchItem<Permission>> batchItems, System.TimeSpan? requestTimeout = default(System.TimeSpan?))
        {
            var url = "/Create";
            return await this.SendAsync<IEnumerable<BatchItemResponse<Permission>>>(HttpMethod.Post, url, batchItems, requestTimeout);
        }
    }
}
