using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// The details
	/// </summary>
	public class NodeDetails
	{
		/// <summary>
		/// The template names of any processed documents
		/// </summary>
		[Newtonsoft.Json.JsonProperty("templateNames")]
		public IEnumerable<string> TemplateNames { get; set; }
		/// <summary>
		/// The total size of the node in bytes
		/// </summary>
		[Newtonsoft.Json.JsonProperty("size")]
		public long Size { get; set; }
		/// <summary>
		/// The total number of files in the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("fileCount")]
		public int FileCount { get; set; }
		/// <summary>
		/// The total number of containers in the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("containerCount")]
		public int ContainerCount { get; set; }
	}
}
