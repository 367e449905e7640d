using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// Unshare 
	/// </summary>
	public class NodeUnshare
	{
		/// <summary>
		/// Option to delete node itself
		/// </summary>
		[Newtonsoft.Json.JsonProperty("removeNodeShare")]
		public bool removeNodeShare { get; set; }
		/// <summary>
		/// list of NodeIds to delete
		/// </summary>
		[Newtonsoft.Json.JsonProperty("removeNodeIDs")]
		public List<long> removeNodeIDs { get; set; }
	}

	/// <summary>
	/// A node share request
	/// </summary>
	public class NodeShare
	{
		/// <summary>
		/// A collection of ids of nodes that are being shared.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeIds")]
		public List<long> NodeIds { get; set; }
		/// <summary>
		/// The roles to apply the new permissions too
		/// </summary>
		[Newtonsoft.Json.JsonProperty("roles")]
		public List<Role> Roles { get; set; }
		/// <summary>
		/// The permission to share the nodes with
		/// </summary>
		[Newtonsoft.Json.JsonProperty("permission")]
		public Permission Permission { get; set; }
		/// <summary>
		/// A collection of time triggers to apply to the nodes
		/// </summary>
		[Newtonsoft.Json.JsonProperty("NodeTriggers")]
		public List<NodeTrigger> NodeTriggers { get; set; }
		/// <summary>
		/// The message subject
		/// </summary>
		[Newtonsoft.Json.JsonProperty("subject")]
		public string Subject { get; set; }
		/// <summary>
		/// The message
		/// </summary>
		[Newtonsoft.Json.JsonProperty("message")]
		public string Message { get; set; }
		/// <summary>
		/// A value indicating if an access link should be created for public users
		/// </summary>
		[Newtonsoft.Json.JsonProperty("createAccessLink")]
		public bool CreateAccessLink { get; set; }
	}

	/// <summary>
	/// A copy to request
	/// </summary>
	public class NodeCopy
	{
		/// <summary>
		/// The id of the node to copy to
		/// </summary>
		[Newtonsoft.Json.JsonProperty("destinationNodeID")]
		public string DestinationNodeID { get; set; }
		/// <summary>
		/// a collection of source node ids to copy
		/// </summary>
		[Newtonsoft.Json.JsonProperty("sourceNodeIDs")]
		public List<string> SourceNodeIDs { get; set; }
	}
}
