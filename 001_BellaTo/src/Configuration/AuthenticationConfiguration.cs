/*
 * Client credentials passed into the web client's initial load script, along with the account base
 * URL.
 */
namespace BellaTo.Configuration
{
    public static class AuthenticationConfiguration
    {
        public const string CLIENT_ID            = "YOUR_CLIENT_ID";
        public const string CLIENT_SECRET        = "YOUR_CLIENT_SECRET";
        public const string BASE_URL = "https://account.docvault.example";
    }
}
