using Newtonsoft.Json;
using System;
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
    /// <summary>
    /// Used to hold the text of the CSV file upload along with any options the user may have selected
    /// </summary>
    public class CsvImportOperation
    {
        /// <summary>
        /// Mandatory, the account which the import operation is taking place in
        /// </summary>
        [JsonProperty("accountID")]
        public int AccountID { get; set; }

        /// <summary>
        /// Mandatory, the contents of the CSV, which can be uploaded either as plain text or as a base64 encoded file string
        /// </summary>
        [JsonProperty("csvText")]
        public string CsvText { get; set; }

        /// <summary>
        /// Optional, whether or not to ignore the first line of the CSV file (e.g. column headers)
        /// </summary>
        [JsonProperty("ignoreTopRow")]
        public bool IgnoreTopRow { get; set; }

        /// <summary>
        /// Whether or not to create roles based on the contents of the file (requires role email column be specified)
        /// </summary>
        [JsonProperty("createRoles")]
        public bool CreateRoles { get; set; }
        /// <summary>
        /// Deprecated
        /// </summary>
        [Obsolete]
        [JsonProperty("roleEmailColumn")]
        public int? RoleEmailColumn
        {
            // Write-only shim for the old "roleEmailColumn" key: a value is copied into
            // RoleNameColumn, and null is ignored so it never clears it. With no getter, the key
            // is never written back out. Json.NET sets members in the order the JSON lists them,
            // so if a request sends both keys with values, the one listed later wins.
            set { if (value.HasValue) RoleNameColumn = value; }
        }
        /// <summary>
        /// Specifies which column in the CSV contains the role name (if creating roles, or if assigning users to groups)
        /// </summary>
        [JsonProperty("roleNameColumn")]
        public int? RoleNameColumn { get; set; }

        /// <summary>
        /// The name of the group to which we are assigning users
        /// </summary>
        [JsonProperty("groupRoleName")]
        public string GroupRoleName { get; set; }

        /// <summary>
        /// Whether or not to create nodes using any data that was uploaded
        /// </summary>
        [JsonProperty("createNodes")]
        public bool CreateNodes { get; set; }
        /// <summary>
        /// Specifies which column in the CSV contains the node name (if creating nodes)
        /// </summary>
        [JsonProperty("nodeNameColumn")]
        public int? NodeNameColumn { get; set; }

        /// <summary>
        /// Specifies where to create the node / role items
        /// </summary>
        [JsonProperty("containerNodeID")]
        public long? ContainerNodeID { get; set; }

        /// <summary>
        /// Specifies how node permissions should be created
        /// </summary>
        [JsonProperty("importPermissions")]
        public ImportPermissions ImportPermissions { get; set; }
        /// <summary>
        /// Which role the new users should be created as. Defaults to "Guest"
        /// </summary>
        [JsonProperty("createRoleType")]
        public RoleEnum CreateRoleType { get; set; } = RoleEnum.Guest;

        /// <summary>
        /// Special settings that are initialized by the server during processing (e.g. notifications)
        /// </summary>
        [JsonProperty("notificationSettings")]
        public CsvImportNotificationSettings NotificationSettings { get; set; }


        /// <summary>
        /// When created nodes, we may wish to assigned default values for their profile data
        /// </summary>
        [JsonProperty("nodeProfileSettings")]
        public CsvImportProfileSettings NodeProfileSettings { get; set; }

        /// <summary>
        /// When creating roles, we may wish to assign default values for their profile data
        /// </summary>
        [JsonProperty("roleProfileSettings")]
        public CsvImportProfileSettings RoleProfileSettings { get; set; }
    }
}
