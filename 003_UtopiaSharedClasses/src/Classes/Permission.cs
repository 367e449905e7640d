/*
 * Holds one permission record exchanged as JSON, whose access flags are mostly plain booleans. The
 * obsolete Preview and Read properties are kept as views onto View and Download, so payloads using
 * the older names still set the current flags. Clone gives a shallow copy, and IsEqualTo compares
 * only a subset of the flags.
 */
using System;
using Newtonsoft.Json;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
	public class Permission
	{
		[JsonProperty("id")]
		public long Id { get; set; }
		[JsonProperty("nodeID")]
		public long? NodeID { get; set; }
		[JsonProperty("roleID")]
		public long? RoleID { get; set; }
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("systemType")]
		public int SystemType { get; set; }
		[JsonProperty("createdBy")]
		public string CreatedBy { get; set; }
		[JsonProperty("role")]
		public string RoleName { get; set; }
		[JsonProperty("roleData")]
		public Role RoleData { get; set; }

		[Obsolete("View should be used instead of Preview")]
		[JsonProperty("preview")]
		public bool Preview
		{
			get => View;
			set
			{
				// A false value is ignored, so reading "preview": false never clears a View that
				// is already true.
				if (value)
				{
					View = value;
				}
			}
		}
		[JsonProperty("view")]
		public bool View { get; set; }
		[Obsolete("Read has been split into 'View' and 'Download' permissions")]
		[JsonProperty("read")]
		public bool Read
		{
			// True only when both flags are true; for example, Download true and View false reads
			// as false.
			get => Download && View;
			set
			{
				// As with Preview, false changes nothing; true sets both Download and View.
				if (value)
				{
					Download = value;
					View = value;
				}
			}
		}
		[JsonProperty("download")]
		public bool Download { get; set; }
		[JsonProperty("uploadFiles")]
		public bool UploadFiles { get; set; }
		[JsonProperty("createDirectories")]
		public bool CreateDirectories { get; set; }
		[JsonProperty("write")]
		public bool Write { get; set; }
		[JsonProperty("delete")]
		public bool Delete { get; set; }
		[JsonProperty("enforce")]
		public bool Enforce { get; set; }
		[JsonProperty("admin")]
		public bool Admin { get; set; }
		[JsonProperty("restrict")]
		public bool Restrict { get; set; }
		[JsonProperty("inheritanceBehavior")]
		public PermissionInheritanceEnum InheritanceBehavior { get; set; }
		[JsonProperty("createdOn")]
		[JsonConverter(typeof(DateUtcConverter))]
		public DateTime CreatedOn { get; set; }
		[JsonProperty("remove")]
		public bool Remove { get; set; }

		[JsonProperty("childPermission")]
		public Permission ChildPermission { get; set; }

		public object Clone()
		{
			// Shallow copy: RoleData and ChildPermission still refer to the same objects as the
			// original.
			return MemberwiseClone();
		}

		public bool IsEqualTo(Permission other)
		{
			// Ignores ids, names, UploadFiles, CreateDirectories, CreatedOn and ChildPermission; a
			// null other throws NullReferenceException.
			return (View == other.View && Download == other.Download && Write == other.Write &&
					Delete == other.Delete && Enforce == other.Enforce && Admin == other.Admin &&
					Restrict == other.Restrict && InheritanceBehavior == other.InheritanceBehavior &&
					Remove == other.Remove);
		}
	}
}
