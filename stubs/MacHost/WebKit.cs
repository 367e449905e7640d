// Stand-in for Xamarin.Mac's WebKit: the web view loads its page over HTTP and runs the page's
// scripts, then the user scripts, in a Jint engine with window, console.log, a synchronous
// XMLHttpRequest and window.webkit.messageHandlers; messages reach their handler on the main
// thread.
using AppKit;
using CoreGraphics;
using Foundation;
using Jint;
using MacHost;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace WebKit
{
    public delegate void WKJavascriptEvaluationResult(NSObject result, NSError error);

    public class WKPreferences : NSObject
    {
        /// <summary>
        /// Nothing reads this, so scripts run whether or not it is set.
        /// </summary>
        public bool JavaScriptEnabled { get; set; }
    }

    public class WKWebViewConfiguration : NSObject
    {
        public WKPreferences Preferences { get; set; }
        public WKUserContentController UserContentController { get; set; }
        public WKWebsiteDataStore WebsiteDataStore { get; set; } = WKWebsiteDataStore.DefaultDataStore;
    }

    public enum WKUserScriptInjectionTime
    {
        AtDocumentStart,
        AtDocumentEnd
    }

    public class WKUserScript : NSObject
    {
        public NSString Source { get; }
        public WKUserScriptInjectionTime InjectionTime { get; }

        public WKUserScript(NSString source, WKUserScriptInjectionTime injectionTime, bool isForMainFrameOnly)
        {
            Source = source;
            InjectionTime = injectionTime;
        }
    }

    public class WKScriptMessage : NSObject
    {
        public string Name { get; }
        public NSObject Body { get; }

        internal WKScriptMessage(string name, NSObject body)
        {
            Name = name;
            Body = body;
        }
    }

    public abstract class WKScriptMessageHandler : NSObject
    {
        public abstract void DidReceiveScriptMessage(WKUserContentController userContentController, WKScriptMessage message);
    }

    public class WKUserContentController : NSObject
    {
        internal readonly Dictionary<string, WKScriptMessageHandler> Handlers = new Dictionary<string, WKScriptMessageHandler>();
        internal readonly List<WKUserScript> UserScripts = new List<WKUserScript>();

        public void AddScriptMessageHandler(WKScriptMessageHandler handler, string name)
        {
            Handlers.Add(name, handler);
        }

        public void AddUserScript(WKUserScript userScript)
        {
            UserScripts.Add(userScript);
        }

        /// <summary>
        /// The page posts BODY to the handler NAME; the handler gets it on the main thread.
        /// </summary>
        internal void Post(string name, string body)
        {
            if (!Handlers.TryGetValue(name, out var handler))
            {
                Host.Print("web view", $"no message handler {name}");
                return;
            }
            // The body always arrives as an NSString, with objects and numbers already turned into
            // JSON text by the page runtime; WebKit passes them on as NSDictionary, NSNumber and
            // the like.
            Host.BeginInvoke(() => handler.DidReceiveScriptMessage(this, new WKScriptMessage(name, new NSString(body))));
        }
    }

    public class WKWebsiteDataRecord : NSObject
    {
        public string DisplayName { get; internal set; }
    }

    public static class WKWebsiteDataType
    {
        public static NSString DiskCache { get; } = new NSString("WKWebsiteDataTypeDiskCache");
        public static NSString MemoryCache { get; } = new NSString("WKWebsiteDataTypeMemoryCache");
    }

    public class WKHttpCookieStore : NSObject
    {
        internal readonly List<NSHttpCookie> Cookies = new List<NSHttpCookie>();

        public void SetCookie(NSHttpCookie cookie, Action completionHandler)
        {
            // Cookies are matched on name and domain only, not on path, and the stored cookies are
            // never sent with the page's requests.
            Cookies.RemoveAll(i => i.Name == cookie.Name && i.Domain == cookie.Domain);
            Cookies.Add(cookie);
            Host.Print("web view", $"cookie {cookie.Name}={cookie.Value} for {cookie.Domain}{cookie.Path}");
            if (completionHandler != null)
            {
                Host.BeginInvoke(completionHandler);
            }
        }
    }

    /// <summary>
    /// Each page load leaves a cache record for its host, until it is removed.
    /// </summary>
    public class WKWebsiteDataStore : NSObject
    {
        internal readonly List<WKWebsiteDataRecord> Records = new List<WKWebsiteDataRecord>();

        public static WKWebsiteDataStore DefaultDataStore { get; } = new WKWebsiteDataStore();

        public WKHttpCookieStore HttpCookieStore { get; } = new WKHttpCookieStore();

        public void FetchDataRecordsOfTypes(NSSet<NSString> dataTypes, Action<NSArray> completionHandler)
        {
            // The requested data types are ignored, and every record is returned.
            var records = new NSArray(Records.ToArray());
            Host.BeginInvoke(() => completionHandler(records));
        }

        public void RemoveDataOfTypes(NSSet<NSString> dataTypes, WKWebsiteDataRecord[] dataRecords, Action completionHandler)
        {
            Records.RemoveAll(dataRecords.Contains);
            Host.Print("web view", $"cache cleared ({dataRecords.Length} records)");
            Host.BeginInvoke(completionHandler);
        }
    }

    public class WKWebView : NSView
    {
        private const string PAGE_RUNTIME_SCRIPT = @"
var window = this;
var console = { log: function () { __log(Array.prototype.map.call(arguments, function (a) { return typeof a === 'string' ? a : JSON.stringify(a); }).join(' ')); } };
function XMLHttpRequest() { this.headers = {}; this.readyState = 0; this.status = 0; this.responseText = ''; }
XMLHttpRequest.prototype.open = function (method, url, async) { this.method = method; this.url = url; this.readyState = 1; };
XMLHttpRequest.prototype.setRequestHeader = function (name, value) { this.headers[name] = value; };
XMLHttpRequest.prototype.send = function (body) {
    var response = JSON.parse(__http(this.method, this.url, JSON.stringify(this.headers), body === undefined || body === null ? null : String(body)));
    this.status = response.status; this.responseText = response.responseText; this.readyState = 4;
};
window.webkit = { messageHandlers: {} };
__handlers.forEach(function (name) {
    window.webkit.messageHandlers[name] = { postMessage: function (body) { __post(name, typeof body === 'string' ? body : body === undefined || body === null ? '' : JSON.stringify(body)); } };
});";

        private static readonly HttpClient _httpClient = new HttpClient();
        private Engine _engine;

        internal static WKWebView Current { get; private set; }

        public WKWebViewConfiguration Configuration { get; }

        public NSUrl Url { get; private set; }

        public WKWebView(CGRect frame, WKWebViewConfiguration configuration)
        {
            Frame = frame;
            Configuration = configuration;
            Current = this;
        }

        /// <summary>
        /// Fetches the page off the main thread, then runs its scripts and the user scripts on it.
        /// </summary>
        public void LoadRequest(NSUrlRequest request)
        {
            Url = request.Url;
            Host.Print("web view", $"loading {Url}");
            Task.Run(async () =>
            {
                string html;
                try
                {
                    html = await _httpClient.GetStringAsync(Url.AbsoluteString);
                }
                catch (Exception e)
                {
                    Host.Print("web view", $"failed to load {Url}: {e.Message}");
                    return;
                }
                Host.BeginInvoke(() => RunPage(html));
            });
        }

        public void EvaluateJavaScript(string javascript, WKJavascriptEvaluationResult completionHandler)
        {
            NSObject result = null;
            NSError error = null;
            try
            {
                if (_engine == null)
                {
                    throw new InvalidOperationException("no page is loaded");
                }
                var value = _engine.Evaluate(javascript);
                result = value.IsUndefined() || value.IsNull() ? null : new NSString(value.IsString() ? value.AsString() : value.ToString());
            }
            catch (Exception e)
            {
                error = new NSError(e.Message);
                Host.Print("web view", $"script error: {e.Message}");
            }
            // The handler runs before EvaluateJavaScript returns, and any non-null result comes as
            // an NSString, whereas WebKit calls back later on the main thread and gives numbers as
            // NSNumber.
            completionHandler?.Invoke(result, error);
        }

        internal void RunInPage(string javascript)
        {
            EvaluateJavaScript(javascript, (result, error) =>
            {
                if (result != null)
                {
                    Host.Print("web view", $"=> {result}");
                }
            });
        }

        private void RunPage(string html)
        {
            var userContentController = Configuration.UserContentController;
            _engine = new Engine();
            _engine.SetValue("__log", new Action<string>(text => Host.Print("page", text)));
            _engine.SetValue("__post", new Action<string, string>(userContentController.Post));
            _engine.SetValue("__http", new Func<string, string, string, string, string>(SendHttpRequest));
            _engine.SetValue("__handlers", userContentController.Handlers.Keys.ToArray());
            _engine.Execute(PAGE_RUNTIME_SCRIPT);
            _engine.Execute($"window.location = {{ href: {JsonConvert.SerializeObject(Url.AbsoluteString)} }};");
            // Only inline script text is taken, so a script tag with a src attribute adds nothing,
            // and the page has no DOM.
            var pageScripts = Regex.Matches(html, @"<script[^>]*>(.*?)</script>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Select(i => i.Groups[1].Value);
            // User scripts run after all page scripts, with the document-start ones first, whereas
            // WebKit injects document-start scripts before the page's own scripts.
            foreach (var script in pageScripts.Concat(userContentController.UserScripts.OrderBy(i => i.InjectionTime).Select(i => i.Source.ToString())))
            {
                try
                {
                    _engine.Execute(script);
                }
                catch (Exception e)
                {
                    Host.Print("web view", $"script error: {e.Message}");
                }
            }
            // Each load adds another record, even when its host is already listed.
            Configuration.WebsiteDataStore.Records.Add(new WKWebsiteDataRecord { DisplayName = new Uri(Url.AbsoluteString).Host });
            Host.Print("web view", $"loaded {Url} ({userContentController.UserScripts.Count} user scripts)");
        }

        /// <summary>
        /// The page's synchronous XMLHttpRequest: a URL relative to the page, the status and the
        /// response text back as JSON.
        /// </summary>
        private string SendHttpRequest(string method, string url, string headersJson, string body)
        {
            var request = new HttpRequestMessage(new HttpMethod(method), new Uri(new Uri(Url.AbsoluteString), url));
            var headers = JsonConvert.DeserializeObject<Dictionary<string, string>>(headersJson);
            if (body != null)
            {
                request.Content = new StringContent(body, Encoding.UTF8, headers.GetValueOrDefault("Content-Type", "text/plain").Split(';')[0]);
            }
            foreach (var header in headers.Where(i => i.Key != "Content-Type"))
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            try
            {
                using (var response = _httpClient.Send(request))
                using (var reader = new System.IO.StreamReader(response.Content.ReadAsStream()))
                {
                    return JsonConvert.SerializeObject(new { status = (int)response.StatusCode, responseText = reader.ReadToEnd() });
                }
            }
            catch (HttpRequestException e)
            {
                // A failed request reports status 0 with the error message as the response text,
                // whereas a browser leaves the text empty.
                return JsonConvert.SerializeObject(new { status = 0, responseText = e.Message });
            }
        }
    }
}
