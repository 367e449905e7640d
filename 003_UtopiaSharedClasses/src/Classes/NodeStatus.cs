namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// The summary for a node
	/// </summary>
	public class NodeStatus
	{
		/// <summary>
		/// The node id
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeId")]
		public long NodeId { get; set; }
		/// <summary>
		/// The account id
		/// </summary>
		[Newtonsoft.Json.JsonProperty("accountId")]
		public long AccountId { get; set; }
		/// <summary>
		/// The number of item comments
		/// </summary>
		[Newtonsoft.Json.JsonProperty("itemCommentCount")]
		public int ItemCommentCount { get; set; }
		/// <summary>
		/// The number of permissions on the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("permissionCount")]
		public int PermissionCount { get; set; }
		/// <summary>
		/// A value indicating if any other users belong to the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("otherGuestsOnNode")]
		public bool OtherGuestsOnNode { get; set; }
		/// <summary>
		/// The number of file versions belonging to the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("fileVersionCount")]
		public int FileVersionCount { get; set; }
		/// <summary>
		/// A value indicating if the node has a password
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hasPassword")]
		public bool HasPassword { get; set; }
		/// <summary>
		/// A value indicating if the node has a profile
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hasProfile")]
		public bool HasProfile { get; set; }
		/// <summary>
		/// A value indicating if the node has any notifications
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hasNotifications")]
		public bool HasNotifications { get; set; }
		/// <summary>
		/// A value indicating if the node has teplate automation
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hasTemplateAutomation")]
		public bool HasTemplateAutomation { get; set; }
		/// <summary>
		/// A value indicating if the node has workflow automation
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hasWorkflowAutomation")]
		public bool HasWorkflowAutomation { get; set; }
		/// <summary>
		/// A value indicating if the node has time triggers
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hasTimeTriggers")]
		public bool HasTimeTriggers { get; set; }
	}
}
