/*
 * Names of the messages the web client can post to the native side, one constant for each, with
 * ALL collecting every one of them in a single array.
 */
namespace BellaTo.WebClientInteropTools
{
    /// <summary>
    /// The messages the web client posts to the native side; each is registered as a script
    /// message handler of the same name.
    /// </summary>
    public static class WebClientInteropEvents
    {
        /// <summary>
        /// Each value is spelled the same as its constant. The web client passes the value, not the
        /// C# name, as the message name, so both sides must spell it alike.
        /// </summary>
        public const string APP_LOADED = "APP_LOADED";
        public const string CHECK_IN = "CHECK_IN";
        public const string CHECK_OUT = "CHECK_OUT";
        public const string DOWNLOAD_SYSTEM_LOGS = "DOWNLOAD_SYSTEM_LOGS";
        public const string HOST_CONNECTION_LOST = "HOST_CONNECTION_LOST";
        public const string LOGOUT = "LOGOUT";
        public const string REFRESHING_ACCESS_TOKEN = "REFRESHING_ACCESS_TOKEN";
        public const string REFRESH_TOKEN_COMPLETE = "REFRESH_TOKEN_COMPLETE";
        public const string SUCCESSFUL_LOGIN = "SUCCESSFUL_LOGIN";
        public const string UPLOAD_COMPLETE = "UPLOAD_COMPLETE";
        public const string OPEN_EXTERNAL_IFRAME = "OPEN_EXTERNAL_IFRAME";

        /// <summary>
        /// Holds all eleven constants above. A new message name must be added here as well, or it
        /// is left out of ALL.
        /// </summary>
        public static readonly string[] ALL =
        {
            APP_LOADED,
            CHECK_IN,
            CHECK_OUT,
            DOWNLOAD_SYSTEM_LOGS,
            HOST_CONNECTION_LOST,
            LOGOUT,
            REFRESHING_ACCESS_TOKEN,
            REFRESH_TOKEN_COMPLETE,
            SUCCESSFUL_LOGIN,
            UPLOAD_COMPLETE,
            OPEN_EXTERNAL_IFRAME
        };
    }
}
