using System;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A recycle bin item
	/// </summary>
	public class RecycleBinItem
	{
		/// <summary>
		/// The deleted node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("node")]
		public Node Node { get; set; }
		/// <summary>
		/// The date the node was deleted on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("dateDeleted")]
		[Newtonsoft.Json.JsonConverter(typeof(Utilities.DateUtcConverter))]
		public DateTime DateDeleted { get; set; }
		/// <summary>
		/// The path of the node
		/// <remarks>This will also have a '*' at the end if the node was deleted along with a previously deleted parent</remarks>
		/// </summary>
		[Newtonsoft.Json.JsonProperty("path")]
		public string Path { get; set; }
	}
}
