using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A user portfolio
	/// </summary>
	public class Portfolio
	{
		/// <summary>
		/// The id of the portfolio
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public long Id { get; set; }
		/// <summary>
		/// The name of the portfolio
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name")]
		public string Name { get; set; }
		/// <summary>
		/// The portfolio owner
		/// </summary>
		[Newtonsoft.Json.JsonProperty("owner")]
		public PortfolioUser Owner { get; set; }
		/// <summary>
		/// A collection of portfolio users
		/// </summary>
		[Newtonsoft.Json.JsonProperty("portfolioUsers")]
		public List<PortfolioUser> PortfolioUsers { get; set; }
		/// <summary>
		/// A collection of portfolio nodes
		/// </summary>
		[Newtonsoft.Json.JsonProperty("portfolioNodes")]
		public List<PortfolioNode> PortfolioNodes { get; set; }
	}

	/// <summary>
	/// A user that belongs to a portfolio
	/// </summary>
	public class PortfolioUser
	{
		/// <summary>
		/// The id of the portfolio
		/// </summary>
		[Newtonsoft.Json.JsonProperty("portfolioID")]
		public long PortfolioID { get; set; }
		/// <summary>
		/// The id of the user
		/// </summary>
		[Newtonsoft.Json.JsonProperty("userID")]
		public long UserID { get; set; }
		/// <summary>
		/// The name of the user
		/// </summary>
		[Newtonsoft.Json.JsonProperty("userName")]
		public string UserName { get; set; }
		/// <summary>
		/// A value indicating if the user can add items to the portfolio
		/// </summary>
		[Newtonsoft.Json.JsonProperty("canAddItems")]
		public bool CanAddItems { get; set; }
		/// <summary>
		/// A value indicating if the user can remove items from the portfolio
		/// </summary>
		[Newtonsoft.Json.JsonProperty("canRemoveItems")]
		public bool CanRemoveItems { get; set; }
	}

	/// <summary>
	/// A node that belongs to a portfolio
	/// </summary>
	public class PortfolioNode
	{
		/// <summary>
		/// The id of the portfolio
		/// </summary>
		[Newtonsoft.Json.JsonProperty("portfolioID")]
		public long PortfolioID { get; set; }
		/// <summary>
		/// The id of the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeID")]
		public string NodeID { get; set; }
		/// <summary>
		/// The id of the user who added the node to the portfolio
		/// </summary>
		[Newtonsoft.Json.JsonProperty("addedByUserID")]
		public long AddedByUserID { get; set; }
	}
}
