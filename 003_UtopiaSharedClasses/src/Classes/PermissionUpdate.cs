namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// An update to a shares permission
	/// </summary>
	public class PermissionUpdate
	{
		/// <summary>
		/// The id of the node the share exists on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeID")]
		public long NodeID { get; set; }
		/// <summary>
		/// The permission for the share
		/// </summary>
		[Newtonsoft.Json.JsonProperty("permissions")]
		public System.Collections.Generic.List<Permission> Permissions { get; set; }
	}

	/// <summary>
	/// An update for new and existing permissions
	/// </summary>
	public class AddAndUpdatePermissionsContainer
	{
		/// <summary>
		/// A collection of new items to share
		/// </summary>
		public System.Collections.Generic.List<BatchItem<Classes.Permission>> batchAddPermissions;
		/// <summary>
		/// A collection of existing items to share
		/// <remarks>These will be updated</remarks>
		/// </summary>
		public System.Collections.Generic.List<BatchItem<Classes.Permission>> batchUpdatePermissions;

		/// <summary>
		/// Constructor
		/// </summary>
		public AddAndUpdatePermissionsContainer()
		{
			// Both lists start empty so callers can add batch items without null checks. They are
			// public fields rather than properties, and they carry no JsonProperty names.
			batchAddPermissions = new System.Collections.Generic.List<BatchItem<Classes.Permission>>();
			batchUpdatePermissions = new System.Collections.Generic.List<BatchItem<Classes.Permission>>();
		}
	}
}
