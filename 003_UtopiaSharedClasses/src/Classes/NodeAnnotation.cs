namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A node annotation
	/// </summary>
	public class NodeAnnotation
	{
		/// <summary>
		/// The identity
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public int Id { get; set; }
		/// <summary>
		/// The id of the node this annotation is attached to
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeID")]
		public long NodeID { get; set; }
		/// <summary>
		/// The name of the annotation
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name")]
		public string Name { get; set; }
		/// <summary>
		/// The data for the annotation
		/// </summary>
		[Newtonsoft.Json.JsonProperty("data")]
		public string Data { get; set; }
	}
}
