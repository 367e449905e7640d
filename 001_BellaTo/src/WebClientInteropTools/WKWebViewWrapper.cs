using CoreGraphics;
using WebKit;

namespace BellaTo.WebClientInteropTools
{
    /// <summary>
    /// The web view that hosts the web client.
    /// </summary>
    public class WKWebViewWrapper : WKWebView
    {
        public WKWebViewWrapper(CGRect frame, WKWebViewConfiguration configuration)
            : base(frame, configuration)
        {
        }
    }
}
