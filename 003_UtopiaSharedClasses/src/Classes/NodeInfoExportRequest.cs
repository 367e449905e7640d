using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	///  Node Export Request
	/// </summary>
	public class NodeInfoExportRequest
	{
		/// <summary>
		/// List of Nodes to report on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeIds")]
		public List<long> NodeIds { get; set; }
		/// <summary>
		/// The destination folder to place the results
		/// </summary>
		[Newtonsoft.Json.JsonProperty("destinationId")]
		public long DestinationId { get; set; }
		/// <summary>
		/// Option to include Drawers (including root) and information about them
		/// </summary>
		[Newtonsoft.Json.JsonProperty("includeDrawers")]
		public bool IncludeDrawers { get; set; }
		/// <summary>
		/// Option to include Folders and information about them
		/// </summary>
		[Newtonsoft.Json.JsonProperty("includeFolders")]
		public bool IncludeFolders { get; set; }
		/// <summary>
		/// Option to include Files and information about them
		/// </summary>
		[Newtonsoft.Json.JsonProperty("includeFiles")]
		public bool IncludeFiles { get; set; }
		/// <summary>
		/// Option to include all files and folders under the main folder
		/// </summary>
		[Newtonsoft.Json.JsonProperty("includeChildren")]
		public bool IncludeChildren { get; set; }
	}
}
