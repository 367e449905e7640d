using System;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A notification item
	/// </summary>
	public class Notification
	{
		#region properties
		/// <summary>
		/// The id of the notification
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public long Id { get; set; }
		/// <summary>
		/// The id of the user or role to send the notification too
		/// </summary>
		[Newtonsoft.Json.JsonProperty("recipientRoleID")]
		public long RecipientRoleID { get; set; }
		/// <summary>
		/// The category of the notification
		/// </summary>
		[Newtonsoft.Json.JsonProperty("notificationType")]
		public NotificationTypeEnum NotificationType { get; set; }
		/// <summary>
		/// The type of system action in the notification
		/// </summary>
		[Newtonsoft.Json.JsonProperty("actionType")]
		public SystemActionEnum ActionType { get; set; }
		/// <summary>
		/// The type of system in the notification
		/// </summary>
		[Newtonsoft.Json.JsonProperty("systemType")]
		public SystemTypeEnum SystemType { get; set; }
		/// <summary>
		/// The date the notification was queued
		/// </summary>
		[Newtonsoft.Json.JsonProperty("dateQueued")]
		[Newtonsoft.Json.JsonConverter(typeof(Utilities.DateUtcConverter))]
		public DateTime DateQueued { get; set; }
		/// <summary>
		/// The content to show in the notification
		/// </summary>
		[Newtonsoft.Json.JsonProperty("content")]
		public string Content { get; set; }
		/// <summary>
		/// The url to follow from the notification
		/// </summary>
		[Newtonsoft.Json.JsonProperty("itemUrl")]
		public string ItemUrl { get; set; }
		/// <summary>
		/// A value indicating if the notification needs to be emailed
		/// </summary>
		[Newtonsoft.Json.JsonProperty("requiresEmail")]
		public bool RequiresEmail { get; set; }
		#endregion

		
	}
}
