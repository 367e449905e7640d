using Newtonsoft.Json;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A request for an SignalR live update containing progress.
	/// </summary>
	public class ProgressNotificationUpdate
	{
		/// <summary>
		/// The identifier for the task
		/// </summary>
		[JsonProperty("identifier")]
		public string Identifier { get; set; }
		/// <summary>
		/// Progress 0-100
		/// </summary>
		[JsonProperty("percentage")]
		public double Percentage { get; set; }
		/// <summary>
		/// The id of the account the task belongs to
		/// </summary>
		[JsonProperty("accountID")]
		public int AccountID { get; set; }
		/// <summary>
		/// The type of progress update, this is used to determine which message screen to send it to
		/// </summary>
		[JsonProperty("updateType")]
		public Enums.ProgressNotificationUpdateType UpdateType { get; set; }
		/// <summary>
		/// The status of the update, for example the type of data the record object contains. 'Start' will be the object before the change. where as 'Finish' will be the object after the change has taken place
		/// <remarks>For example, if the update type is Moving, then the status of 'Start' will mean the object has not been updated and we are on the original container screen; whereas
		/// the status of 'Finish' is on the destination container screen and the object has been updated</remarks>
		/// </summary>
		[JsonProperty("status")]
		public Enums.ProgressNotificationUpdateStatus Status { get; set; }
	}

	/// <summary>
	/// A request for an SignalR live update containing progress and a record
	/// </summary>
	public class ProgressNotificationUpdate<T> : ProgressNotificationUpdate
	{
		/// <summary>
		/// The result object of the update containing state of THIS object
		/// </summary>
		[JsonProperty("record")]
		public T Record { get; set; }
	}
}
