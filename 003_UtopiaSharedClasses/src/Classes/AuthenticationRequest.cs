/*
 * Authentication messages exchanged as JSON. An abstract AuthenticationRequest is the base for
 * each kind of sign-in request. A private converter attached to the base class reads the integer
 * "authenticationRequestType" field and picks the concrete subclass, so callers can deserialize
 * straight to AuthenticationRequest. Alongside sit the reply to a token refresh, an
 * is-authenticated flag and a request to resend an MFA email.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
    public class RefreshTokenResponse
    {
        [JsonProperty("authenticationType")]
        public string OAuthenticationType { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("userId")]
        public long UserId { get; set; }

        [JsonProperty("accessToken")]
        public Guid AccessToken { get; set; }

        [JsonProperty("refreshToken")]
        public Guid RefreshToken { get; set; }

        [JsonProperty("lastRefreshedOn")]
        [JsonConverter(typeof(DateUtcConverter))]
        public DateTime LastRefreshedOn { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        /// <summary>
        /// Computed, not marked with JsonProperty, and true only when Error holds text; null or
        /// empty counts as no error.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(Error);
    }

    /// <summary>
    /// The base class is abstract, so Json.NET cannot create it directly. This converter supplies
    /// the concrete instance, and any new subclass needs its own case in Create.
    /// </summary>
    [JsonConverter(typeof(AuthenticationRequest.AuthenticationRequestConverter))]
    public abstract class AuthenticationRequest
    {
        [JsonProperty("authenticationRequestType")]
        public AuthenticationTypeEnum AuthenticationRequestType { get; set; }

        [JsonProperty("securityCode")]
        public string SecurityCode { get; set; }
        
        [JsonProperty("mfaToken")]
        public Guid? MfaToken { get; set; }

        [JsonProperty("limitedAccess")]
        public bool LimitedAccess { get; set; }

        [JsonProperty("authenticationType")]
        public string OAuthenticationType { get; set; }
        
        private class AuthenticationRequestConverter : JsonCreationConverter<AuthenticationRequest>
        {
            /// <summary>
            /// Reads "authenticationRequestType" as an integer and casts it to
            /// AuthenticationTypeEnum. For example, a payload whose value equals SSO_Saml yields a
            /// SamlAuthenticationRequest. The discriminator is this field, not
            /// "authenticationType", which maps to OAuthenticationType.
            /// </summary>
            protected override AuthenticationRequest Create(Type objectType, JObject jObject)
            {
                switch ((AuthenticationTypeEnum)jObject.Value<int>("authenticationRequestType"))
                {
                    case AuthenticationTypeEnum.Username_Password:
                        return new LoginAuthenticationRequest();
                    case AuthenticationTypeEnum.SSO_Saml:
                        return new SamlAuthenticationRequest();
                    case AuthenticationTypeEnum.AccessLink:
                        return new AccessLinkAuthenticationRequest();
                    default:
                        // Any integer not matched above, including one that is not a defined enum
                        // value, fails deserialization with ArgumentOutOfRangeException.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
    }
    
    public class SamlAuthenticationRequest : AuthenticationRequest
    {
        [JsonProperty("samlToken")]
        public string SamlToken { get; set; }
    }

    public class IsAuthenticatedResponse
    {
        [JsonProperty("isAuthenticated")]
        public bool IsAuthenticated { get; set; }
    }

    public class ResendMFAEmailRequest
    {
        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("applicationID")]
        public string ApplicationID { get; set; }
    }
}
