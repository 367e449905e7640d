using System;
using Foundation;
using SharedLogic.Managers;

namespace BellaTo.Configuration
{
    /// <summary>
    /// Cookies the web client needs, set for the endpoint's domain once the page has loaded.
    /// </summary>
    public static class CookieConfiguration
    {
        /// <summary>
        /// Tells the web client that it runs inside the desktop client.
        /// </summary>
        public static NSHttpCookie[] REQUIRED_COOKIES => new[]
        {
            new NSHttpCookie("DesktopClient", "Mac", "/", new Uri(SettingsManager.Instance.EndpointUrl).Host)
        };
    }
}
