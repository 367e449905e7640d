using SharedLogic.APIAccess.Controllers;
using UtopiaSharedClasses.Classes;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

namespace SharedLogic.APIAccess.Controllers
{
    /// <summary>
    /// This class represents the connection to the Node controller on the endpoints
    /// </summary>
    public class NodeController : ControllerBase
    {
        /// <summary>
        /// The constructor
        /// </summary>
        public NodeController() : base("api/Node") { }

        /// <summary>
        /// This function gets a node with a given ID
        /// </summary>
        /// <param name="nodeID"></param>
        /// <returns></returns>
        public async Task<Node> GetAsync(string nodeID)
        {
            // The node id is put straight into the path.
            string url = "/" + nodeID;
            return await this.SendAsync<Node>(HttpMethod.Get,url);
        }

        /// <summary>
        /// This function gets a node's children
        /// </summary>
        /// <param name="nodeID"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public async Task<List<Node>> GetChildren(string nodeID,int start,int count)
        {
            // Start and count page through the children, so a count of 0 asks for no items.
            string url = string.Format("/Children?id={0}&start={1}&count={2}",nodeID,start,count);
            return await this.SendAsync<List<Node>>(HttpMethod.Get, url);
        }

        /// <summary>
        /// This function gets the current workspaces of the user
        /// </summary>
        /// <returns></returns>
        public async Task<List<Node>> GetWorkspaces()
        {
            // The Data route returns the top-level workspaces for the signed-in user.
            string url = "/Data";
            return await this.SendAsync<List<Node>>(HttpMethod.Get, url);
        }
    }
}
