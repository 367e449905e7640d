using System;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// The comment for a node
	/// </summary>
	public class NodeComment
	{
		/// <summary>
		/// The identity
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public int Id { get; set; }
		/// <summary>
		/// The id of the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeID")]
		public long NodeID { get; set; }
		/// <summary>
		/// The id of the account
		/// </summary>
		[Newtonsoft.Json.JsonProperty("accountID")]
		public int AccountID { get; set; }
		/// <summary>
		/// The name of the user who created the comment
		/// </summary>
		[Newtonsoft.Json.JsonProperty("createdBy")]
		public string CreatedBy { get; set; }
		/// <summary>
		/// The user id of the user who created the comment
		/// </summary>
		[Newtonsoft.Json.JsonProperty("createdByUserID")]
		public long CreatedByUserID { get; set; }
		/// <summary>
		/// The date the comment was created on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("createdOn")]
		[Newtonsoft.Json.JsonConverter(typeof(Utilities.DateUtcConverter))]
		public DateTime? CreatedOn { get; set; }
		/// <summary>
		/// The id of the last modified user
		/// </summary>
		[Newtonsoft.Json.JsonProperty("lastModifiedByUserID")]
		public long LastModifiedByUserID { get; set; }
		/// <summary>
		/// The date the comment was last modified on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("lastModifiedOn")]
		[Newtonsoft.Json.JsonConverter(typeof(Utilities.DateUtcConverter))]
		public DateTime? LastModifiedOn { get; set; }
		/// <summary>
		/// The text for the comment
		/// </summary>
		[Newtonsoft.Json.JsonProperty("text")]
		public string Text { get; set; }
	}
}
