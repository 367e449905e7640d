namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A preview request
	/// </summary>
	public class ClientPreviewRequest
	{
		/// <summary>
		/// The node id to view
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeId")]
		public long NodeId { get; set; }
		/// <summary>
		/// The access token
		/// </summary>
		[Newtonsoft.Json.JsonProperty("accessToken")]
		public string AccessToken { get; set; }
		/// <summary>
		/// The search request
		/// </summary>
		[Newtonsoft.Json.JsonProperty("searchRequest")]
		public SearchRequest SearchRequest { get; set; }
	}
}
