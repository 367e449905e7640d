namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A password reset
	/// </summary>
	public class PasswordResetRequest
	{
		/// <summary>
		/// The username of the user to reset the password for
		/// </summary>
		[Newtonsoft.Json.JsonProperty("userName")]
		public string UserName { get; set; }
		/// <summary>
		/// The id of the user to reset the password for
		/// </summary>
		[Newtonsoft.Json.JsonProperty("userID")]
		public int UserID { get; set; }
		/// <summary>
		/// The security token
		/// </summary>
		[Newtonsoft.Json.JsonProperty("resetToken")]
		public string ResetToken { get; set; }
		/// <summary>
		/// The new password
		/// </summary>
		[Newtonsoft.Json.JsonProperty("newPassword")]
		public string NewPassword { get; set; }
	}
	/// <summary>
	/// A reset password request
	/// </summary>
	public class RequestPasswordReset
	{
		/// <summary>
		/// The username of the user that needs to reset the password
		/// </summary>
		[Newtonsoft.Json.JsonProperty("userName")]
		public string UserName { get; set; }
		/// <summary>
		/// The type of reset password to request
		/// </summary>
		[Newtonsoft.Json.JsonProperty("resetType")]
		public Enums.ResetPasswordTypeEnum ResetType { get; set; }
	}
	/// <summary>
	/// A request for reset types
	/// </summary>
	public class ResetTypesRequest
	{
		/// <summary>
		/// The username of the user
		/// </summary>
		[Newtonsoft.Json.JsonProperty("userName")]
		public string UserName { get; set; }
	}
}
