using SharedLogic.APIAccess.Controllers;
using UtopiaSharedClasses.Classes;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;

namespace SharedLogic.APIAccess.Controllers
{
    /// <summary>
    /// This class represents the connection to the NodeBatch controller on the endpoints
    /// </summary>
    public class NodeBatchController : ControllerBase
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public NodeBatchController() : base("api/NodeBatch") { }

        /// <summary>
        /// This function creates one or more new Node objects that directly corresponds to a NodeAddRequest object
        /// </summary>
        /// <param name="newNodes"></param>
        /// <param name="requestTimeout"></param>
        /// <returns></returns>
        public async Task<List<BatchItemResponse<Node>>> Add(List<BatchItem<Node>> newNodes, System.TimeSpan? requestTimeout = default(System.TimeSpan?))
        {
            // Every item is wrapped in a batch item, so each one gets its own response whether it
            // succeeds or fails.
            string url = "/Add";
            // The timeout is optional, and a large batch may need longer than the default.
            return await this.SendAsync<List<BatchItemResponse<Node>>>(HttpMethod.Post, url, newNodes, requestTimeout);
        }

        /// <summary>
        /// This function used to get the children of a node batch 
        /// </summary>
        /// <param name="parentItems"></param>
        /// <returns></returns>
        public async Task<List<BatchItemResponse<Node>>> GetChildren(List<BatchItem<Node>> parentItems)
        {
            // The children are fetched with a POST because the list of parents goes in the request
            // body.
            string url = "/GetChildren";
            // This call takes no timeout, so the base class default applies.
            return await this.SendAsync<List<BatchItemResponse<Node>>>(HttpMethod.Post, url, parentItems);
        }

    }
}
