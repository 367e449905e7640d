/*
 * Property names match an OAuth token response so its JSON binds to them directly.
 */
namespace SharedLogic.Classes
{
	public class OAuthResponse
	{
		public string error { get; set; }

		public string error_description { get; set; }

		public string access_token { get; set; }

		public string refresh_token { get; set; }

		public int expires_in { get; set; }
	}
}
