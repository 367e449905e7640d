using System;
using UtopiaSharedClasses.Utilities;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A node
	/// </summary>
	public class Node
	{
		/// <summary>
		/// The string identifier for the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public string Id { get; set; }
		/// <summary>
		/// The id of the account this node belongs to
		/// </summary>
		[Newtonsoft.Json.JsonProperty("accountID")]
		public int AccountID { get; set; }
		/// <summary>
		/// The string identifier for the nodes parent.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("parentID")]
		public string ParentID { get; set; }
		/// <summary>
		/// The name given for the node
		/// <remarks>This is the value for the original file name if the node is a file</remarks>
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name")]
		public string Name { get; set; }
		/// <summary>
		/// The node size in bytes. Size will be equal to the sum of all data inside this node if the node is a type of 'Data Drawer', 'Tag Drawer', or 'Folder'
		/// </summary>
		[Newtonsoft.Json.JsonProperty("size")]
		public long Size { set; get; }
		/// <summary>
		/// The max permission the current user has on this node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("permission")]
		public Permission Permission { get; set; }
		/// <summary>
		/// The name of the user who created this node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("createdBy")]
		public string CreatedBy { get; set; }
		/// <summary>
		/// The id of the user who created this node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("createdByUserID")]
		public long CreatedByUserID { get; set; }
		/// <summary>
		/// The date this node was created on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("createdOn")]
		[Newtonsoft.Json.JsonConverter(typeof(Utilities.DateUtcConverter))]
		public DateTime CreatedOn { get; set; }
		/// <summary>
		/// The date this node was last modified on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("modifiedOn")]
		[Newtonsoft.Json.JsonConverter(typeof(Utilities.DateUtcConverter))]
		public DateTime ModifiedOn { get; set; }
		/// <summary>
		/// The extra information associated with this node this nodes file, if any.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("fileInfo")]
		public FileInfo FileInfo { get; set; }
		/// <summary>
		/// The categoty of this node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("systemType")]
		public NodeEnum SystemType { get; set; }
		/// <summary>
		/// A value indicating if this node has sub nodes
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hasChildren")]
		public bool HasChildren { get; set; }
		/// <summary>
		/// The source of the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeProvider")]
		public NodeProviderEnum NodeProvider { get; set; }
		/// <summary>
		/// The details for a file that has versioning enabled
		/// </summary>
		[Newtonsoft.Json.JsonProperty("checkoutInfo")]
		public CheckoutInfo CheckoutInfo { get; set; }
	}
}
