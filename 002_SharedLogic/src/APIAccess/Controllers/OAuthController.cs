/*
 * Gets OAuth tokens from the service's token endpoint, either by password login with optional
 * multi-factor fields or by exchanging the session's stored refresh token. Both paths build the
 * same base POST with a Basic client header and a JSON Accept header, add form-encoded fields, and
 * deserialize the reply body into an OAuthResponse. The status code is not checked: a failure
 * shows up only through the response's error field, which is turned into a thrown UtopiaException
 * before any TokenInfo is built.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UtopiaSharedClasses.Utilities;
using UtopiaSharedClasses.Classes;
using SharedLogic.Classes;
using SharedLogic.Managers;

namespace SharedLogic.APIAccess.Controllers
{
    /// <summary>
    /// The class represents the OAuthController on the endpoints
    /// </summary>
    public class OAuthController
    {
        private const string AUTHORIZATION_HEADER_KEY = "Authorization";

        private const string AUTHORIZATION_HEADER_VALUE_TEMPLATE = "Basic {0}";

        private const string GRANT_TYPE_KEY = "grant_type";

        private const string JSON_ACCEPTANCE_HEADER_VALUE = "application/json";

        private const string LIMITED_ACCESS_KEY = "limited_access";

        private const string MFA_TOKEN_KEY = "mfa_token";

        private const string MFA_SECURITY_CODE_KEY = "mfa_security_code";

        private const string TOKEN_ENDPOINT_URL_TEMPLATE = "{0}/token";

        private const string PASSWORD_KEY = "password";

        private const string PASSWORD_GRANT_TYPE_VALUE = "password";

        private const string REFRESH_TOKEN_GRANT_TYPE_VALUE = "refresh_token";

        private const string REFRESH_TOKEN_KEY = "refresh_token";

        private const string USERNAME_KEY = "username";

        /// <summary>
        /// This function authenticates a user
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="mfaToken"></param>
        /// <param name="securityCode"></param>
        /// <param name="limitedAccess"></param>
        /// <returns></returns>
        public async Task<TokenInfo> AuthenticateAsync(string username, string password, string mfaToken, string securityCode, bool limitedAccess)
        {
            // The error check must come before ToTokenInfo, because a failed reply has no usable
            // token fields and would otherwise produce a TokenInfo with empty tokens.
            var oAuthResponse = await SendOAuthRequest(username, password, mfaToken, securityCode, limitedAccess);
            HandleOAuthErrorIfNeeded(oAuthResponse);
            return ToTokenInfo(oAuthResponse);
        }

        /// <summary>
        /// This function refreshes a user's access token
        /// </summary>
        /// <returns></returns>
        public async Task<TokenInfo> RefreshAccessTokenAsync()
        {
            // The refresh request reads the refresh token from SessionManager's current token
            // info, so a session must already hold token info from an earlier login.
            var oAuthResponse = await SendRefreshTokenRequestAsync();
            HandleOAuthErrorIfNeeded(oAuthResponse);
            return ToTokenInfo(oAuthResponse);
        }

        private async Task<OAuthResponse> SendOAuthRequest(string username, string password, string mfaToken, string securityCode, bool limitedAccess)
        {
            // Each request creates and disposes its own HttpClient, so no client or header state
            // carries over between token calls.
            using (var client = new HttpClient())
            {
                var request = GetBaseOAuthRequest();
                // The limited access flag is sent through bool.ToString, so the server receives
                // the text True or False.
                request.Content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(GRANT_TYPE_KEY, PASSWORD_GRANT_TYPE_VALUE),
                    new KeyValuePair<string, string>(USERNAME_KEY, username),
                    new KeyValuePair<string, string>(PASSWORD_KEY, password),
                    new KeyValuePair<string, string>(MFA_TOKEN_KEY, mfaToken),
                    new KeyValuePair<string, string>(MFA_SECURITY_CODE_KEY, securityCode),
                    new KeyValuePair<string, string>(LIMITED_ACCESS_KEY, limitedAccess.ToString())
                });
                var response = await client.SendAsync(request);
                // The body is deserialized whatever the HTTP status, so both success and error
                // replies must be JSON that maps onto OAuthResponse.
                return JsonConvert.DeserializeObject<OAuthResponse>(await response.Content.ReadAsStringAsync());
            }
        }

        private async Task<OAuthResponse> SendRefreshTokenRequestAsync()
        {
            using (var client = new HttpClient())
            {
                var request = GetBaseOAuthRequest();
                // Only the grant type and refresh token are sent here; the client credentials
                // travel in the Authorization header set by GetBaseOAuthRequest.
                request.Content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>(GRANT_TYPE_KEY, REFRESH_TOKEN_GRANT_TYPE_VALUE),
                    new KeyValuePair<string, string>(REFRESH_TOKEN_KEY, SessionManager.Instance.GetTokenInfo().RefreshToken)
                });
                var response = await client.SendAsync(request);
                return JsonConvert.DeserializeObject<OAuthResponse>(await response.Content.ReadAsStringAsync());
            }
        }

        private HttpRequestMessage GetBaseOAuthRequest()
        {
            // The token URL is read from settings on every call, so a changed endpoint setting
            // takes effect on the next request.
            var request = new HttpRequestMessage(HttpMethod.Post, GetTokenEndpointUrl());
            request.Headers.Add(AUTHORIZATION_HEADER_KEY, GetAuthorizationHeaderValue());
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(JSON_ACCEPTANCE_HEADER_VALUE));
            return request;
        }

        private TokenInfo ToTokenInfo(OAuthResponse oAuthResponse)
        {
            // Expiration is measured from when the reply is converted, not when the server issued
            // it: an expires_in of 3600 gives a time one hour after this line runs, in UTC.
            return new TokenInfo
            {
                AccessToken = oAuthResponse.access_token,
                RefreshToken = oAuthResponse.refresh_token,
                Expiration = System.DateTime.UtcNow.AddSeconds(oAuthResponse.expires_in)
            };
        }

        private void HandleOAuthErrorIfNeeded(OAuthResponse oAuthResponse)
        {
            if (!string.IsNullOrEmpty(oAuthResponse.error))
            {
                // If the description is not valid JSON for UtopiaError, the catch below falls back
                // to a generic error carrying the error code as its message.
                UtopiaError utopiaError;
                try
                {
                    // The error description may hold a serialized UtopiaError.
                    // An empty description deserializes to null, not an exception.
                    utopiaError = JsonConvert.DeserializeObject<UtopiaError>(oAuthResponse.error_description) ?? new UtopiaError(UtopiaSharedClasses.Enums.ExceptionTypeEnum.Other, message: oAuthResponse.error);
                }
                catch (System.Exception)
                {
                    utopiaError = new UtopiaError(UtopiaSharedClasses.Enums.ExceptionTypeEnum.Other, message: oAuthResponse.error);
                }
                // The fields of the parsed or fallback error are copied into the thrown exception,
                // so callers see the server's error type and ID when it sent them.
                throw new UtopiaException(utopiaError.ErrorType, utopiaError.ErrorID, utopiaError.Message);
            }
        }

        private string GetTokenEndpointUrl()
        {
            // The setting gets "/token" appended with a slash, so a setting that ends in a slash
            // yields a double slash in the URL.
            return string.Format(TOKEN_ENDPOINT_URL_TEMPLATE, SettingsManager.Instance.EndpointUrl);
        }

        private string GetAuthorizationHeaderValue()
        {
            // Client ID and secret are joined with a colon, UTF-8 encoded and then standard Base64
            // encoded for the Basic scheme.
            var nonBase64UrlString = SettingsManager.Instance.ClientApplicationID + ":" + SettingsManager.Instance.ClientApplicationSecret;
            var base64UrlString = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(nonBase64UrlString));
            return string.Format(AUTHORIZATION_HEADER_VALUE_TEMPLATE, base64UrlString);
        }
    }
}
