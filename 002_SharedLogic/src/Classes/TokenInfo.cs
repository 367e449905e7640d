/*
 * Holds an access token and a refresh token with an absolute UTC expiry.
 */
using System;

namespace SharedLogic.Classes
{
	public class TokenInfo
	{
		public string AccessToken { get; set; }

		public string RefreshToken { get; set; }

		public DateTime Expiration { get; set; }

		public bool IsExpired => Expiration <= DateTime.UtcNow;

		public TokenInfo()
		{
			//empty
		}

		public TokenInfo(OAuthResponse authResponse)
		{
			AccessToken = authResponse.access_token;
			RefreshToken = authResponse.refresh_token;
			// expires_in is relative, so it becomes a UTC instant; a value of 3600 received now
			// expires an hour from now.
			Expiration = DateTime.UtcNow.AddSeconds(authResponse.expires_in);
		}
	}
}
