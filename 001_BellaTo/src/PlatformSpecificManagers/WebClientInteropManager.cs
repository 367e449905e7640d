using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AppKit;
using SharedLogic.Classes;
using SharedLogic.Managers;
using Foundation;
using WebKit;
using Newtonsoft.Json;
using BellaTo.Configuration;
using BellaTo.Utilities;
using BellaTo.WebClientInteropTools;
using System.Collections.Generic;
using SharedLogic.Utilities;
using Newtonsoft.Json.Linq;

namespace BellaTo.PlatformSpecificManagers
{
    /// <summary>
    /// Handles the communication between the native application and the embedded web client
    /// </summary>
    public class WebClientInteropManager : WKScriptMessageHandler
    {
        #region Instance
        /// <summary>
        /// Gets the shared instance of <see cref="WebClientInteropManager"/>
        /// </summary>
        /// <value>The instance.</value>
        public static WebClientInteropManager Instance { get; private set; }

        /// <summary>
        /// Initializes the <see cref="WebClientInteropManager"/> with the given <see cref="WKWebViewWrapper"/>
        /// </summary>
        /// <param name="webViewWrapper"><see cref="WKWebViewWrapper"/> to pass to <see cref="Instance"/></param>
        public static void Initialize(WKWebViewWrapper webViewWrapper)
        {
            // Replaces any earlier instance. The constructor registers script handlers on the
            // wrapper's configuration, so call this only once per web view.
            Instance = new WebClientInteropManager(webViewWrapper);
        }
        #endregion

        #region Computed Properties
        /// <summary>
        /// An event that occurs when the Launch application has been loaded.
        /// </summary>
        public event Action OnAppLoaded = () => { };

        /// <summary>
        /// An event that occurs when the current Launch session reloads.
        /// </summary>
        public event Action OnReloadStart = () => { };

        /// <summary>
        /// The web view that the launch app is displayed in.
        /// </summary>
        private readonly WKWebViewWrapper _webViewWrapper;

        /// <summary>
        /// A semaphore lock for when the program checks _isRefreshing
        /// </summary>
        private SemaphoreSlim _checkIsRefreshingLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// This field determines if the app is currently loading or not. This value is switched to false when the app has finished loading. 
        /// </summary>
        private bool _isRefreshing = true;
        #endregion

        #region Init
        /// <summary>
        /// Initializes a new instance of the <see cref="WebClientInteropManager"/> class.
        /// </summary>
        /// <param name="webViewWrapper">Web view wrapper.</param>
        private WebClientInteropManager (WKWebViewWrapper webViewWrapper)
        {
            // Assigned first because RegisterEvents and SetupLoadAppScript both read the wrapper's
            // configuration.
            _webViewWrapper = webViewWrapper;
            // Register this manager to subscribe to updates from the embedded JS in the webpage
            RegisterEvents();

            // Initialize the WKUserScript with functionality that needs to be bundled up ahead of time.
            SetupLoadAppScript();

            // Node and pending-file changes made on the native side are mirrored into the web
            // client through these two handlers.
            NodeChangesManager.Instance.OnNodesUpdated += OnNodesUpdated;

            PendingFilesManager.Instance.OnFilesRecieved += (sender, fileItems) => NotifyPendingFilesWaiting(fileItems);
            PendingFilesManager.Instance.OnFilesRemoved += OnPendingFilesRemoved;
        }
        #endregion

        #region JavaScript Functions
        /// <summary>
        /// Tell the web client to set the given zoom amount.
        /// </summary>
        /// <param name="zoom">Zoom amount as a decimal. Example: 1.0 = 100% zoom</param>
        public void SetZoom (double zoom)
        {
            // WKWebView may only be used on the main thread, so every script call is marshalled
            // there. The script result is ignored.
            InvokeOnMainThread(() =>
            {
                _webViewWrapper.EvaluateJavaScript(WebClientInteropScripts.GetSetZoomScript(zoom), null);
            });
        }

        /// <summary>
        /// Shows the about dialog
        /// </summary>
        public void ShowAboutDialog ()
        {
            InvokeOnMainThread(() =>
            {
                _webViewWrapper.EvaluateJavaScript(WebClientInteropScripts.GetShowAboutDialogScript(), null);
            });
        }

        /// <summary>
        /// Navigates to a node by link
        /// </summary>
        /// <param name="nodeID">The node ID of the node to navigate to</param>
        public void NavigateToNode(string nodeID)
        {
            InvokeOnMainThread(() =>
            {
                _webViewWrapper.EvaluateJavaScript(WebClientInteropScripts.GetNavigateToNodeScript(nodeID), null);
            });
        }


        /// <summary>
        /// Gets a single node by its node ID
        /// </summary>
        /// <returns>The node model.</returns>
        /// <param name="nodeID">The ID of the node to fetch.</param>
        public async Task<NodeModel> GetNodeAsync(string nodeID)
        {
            // Null when the web client returns no node. SingleOrDefault throws if more than one
            // comes back.
            var nodes = await GetNodesAsync(new List<string>() { nodeID });
            return nodes.SingleOrDefault();
        }

        /// <summary>
        /// Get an array of nodes by node IDs
        /// </summary>
        /// <returns>The node model.</returns>
        /// <param name="nodeIDs">The IDs of the nodes to fetch.</param>
        public async Task<IEnumerable<NodeModel>> GetNodesAsync(IEnumerable<string> nodeIDs)
        {
            // Used as a one-shot signal. The first wait takes the only slot, and the second wait
            // blocks until the script callback releases it.
            var waitingForNodesSemaphore = new SemaphoreSlim(1, 1);

            var nodes = new List<NodeModel>();

            await waitingForNodesSemaphore.WaitAsync();

            InvokeOnMainThread(() => {
                _webViewWrapper.EvaluateJavaScript(SharedWebClientScripts.GetGetNodesScript(nodeIDs), (result, error) =>
                {
                    try
                    {
						// A null result or bad JSON throws here. The finally still releases the
						// signal, so the awaiting caller is not left waiting forever.
						nodes.AddRange(JsonConvert.DeserializeObject<IEnumerable<NodeModel>>(result.ToString()));
						NodeChangesManager.Instance.TrackModels(nodes);
					}
                    finally
                    {
                        waitingForNodesSemaphore.Release();
                    }
                });
            });

            await waitingForNodesSemaphore.WaitAsync();

            return nodes;
        }

        /// <summary>
        /// Gets the current URL that the web view is currently displaying
        /// </summary>
        /// <returns>The current URL</returns>
        public string GetCurrentUrl()
        {
            // Url is null before the first navigation, and then this throws.
            return _webViewWrapper.Url.AbsoluteString;
        }
        #endregion

        #region Javascript Events
        /// <summary>
        /// This method determines what to do when receiving a script message from javascript.
        /// </summary>
        public override void DidReceiveScriptMessage(WKUserContentController userContentController, WKScriptMessage message)
        {
            // WebKit delivers these messages on the main thread. Longer work goes through Task.Run
            // so the handler returns at once. Names must be among those registered in
            // RegisterEvents.
            switch (message.Name)
            {
                // The application has been loaded from the Url
                case WebClientInteropEvents.APP_LOADED:
                    // Clearing this flag is what lets Refresh run. Until the page reports it has
                    // loaded, Refresh does nothing.
                    _isRefreshing = false;
                    OnAppLoaded();
                    break;

                // The application wants to check in a file
                case WebClientInteropEvents.CHECK_IN:
                    // The body is JSON with NodeID and UploadChanges. The node is fetched fresh
                    // from the web client before check-in.
                    var checkInRequest = JsonConvert.DeserializeObject<CheckInRequest>(message.Body.ToString());

                    Task.Run(async () => {
                        var node = await GetNodeAsync(checkInRequest.NodeID);

                        if (checkInRequest.UploadChanges)
                        {
                            await CheckInManager.Instance.CheckInWithChangesAsync(node);
                        }
                        else
                        {
                            await CheckInManager.Instance.CheckInWithoutChangesAsync(node);
                        }
                    });
                    break;

                // The application wants to check out a file
                case WebClientInteropEvents.CHECK_OUT:
                    // The body is the bare node ID, not JSON.
                    var nodeIDToCheckOut = message.Body.ToString();

                    Task.Run(async () => {
                        var node = await GetNodeAsync(nodeIDToCheckOut);
                        await CheckOutManager.Instance.CheckOutAsync(node);
                    });
                    break;

                // The application wants to download the system logs and open them
                case WebClientInteropEvents.DOWNLOAD_SYSTEM_LOGS:
                    Task.Run(async () => {
                        // The body is passed to the download manager unchanged. The downloaded
                        // file then opens in its default application.
                        var logFilePath = await FileDownloadManager.Instance.DownloadSystemLogs(message.Body.ToString());
                        NSWorkspace.SharedWorkspace.OpenFile(logFilePath);
                    });
                    break;

                // The application has lost connection
                case WebClientInteropEvents.HOST_CONNECTION_LOST:
                    Task.Run(async () => {
                        await HostConnectionManager.Instance.EstablishConnectionToHost();
                    });
                    break;

                // The application wants to logout
                case WebClientInteropEvents.LOGOUT:
                    SessionManager.Instance.LoggedOut();
                    break;

                // This message carries no token. It only prepares SessionManager, and the new
                // token arrives with REFRESH_TOKEN_COMPLETE.
                case WebClientInteropEvents.REFRESHING_ACCESS_TOKEN:
                    SessionManager.Instance.PrepareForTokenInfoUpdate();
                    break;

                // The refreshing of the app when already inside a session has completed
                case WebClientInteropEvents.REFRESH_TOKEN_COMPLETE:
                    // javascript passes empty string back when the refresh token has expired and the user needs to log back in
                    if (string.IsNullOrEmpty(message.Body.ToString()))
                    {
                        SessionManager.Instance.RefreshTokenFailed();
                    }
                    else
                    {
                        // Expects accessToken and expiresIn fields. The int cast throws if
                        // expiresIn is missing or null.
                        JObject json = JObject.Parse(message.Body.ToString());
                        SessionManager.Instance.UpdateAccessTokenFromRefresh((string)json["accessToken"], (int)json["expiresIn"]);
                    }
                    break;

                // The user has succesfully logged in from the login web page
                case WebClientInteropEvents.SUCCESSFUL_LOGIN:
                    // The body deserializes to an OAuthResponse, which is wrapped in a TokenInfo
                    // before the session starts.
                    var oAuthResponse = JsonConvert.DeserializeObject<OAuthResponse>(message.Body.ToString());

                    Task.Run(async () => {
                        await SessionManager.Instance.OnSuccessfulLoginAsync(new TokenInfo(oAuthResponse));
                    });
                    break;

                // The watch folder component has completed uploading a file. 
                case WebClientInteropEvents.UPLOAD_COMPLETE:
                    // The body must be a GUID string. Anything else makes the Guid constructor
                    // throw.
                    WatchFolderManager.Instance.NotifyFileUploadComplete(new Guid(message.Body.ToString()));
                    break;
                
                case WebClientInteropEvents.OPEN_EXTERNAL_IFRAME:
                    // FromString returns null for malformed text. Only http and https links are
                    // passed to the default handler, and every other scheme is dropped.
                    var externalUrl = NSUrl.FromString(message.Body.ToString());
                    if (externalUrl != null
                        && (string.Equals(externalUrl.Scheme, "https", StringComparison.OrdinalIgnoreCase)
                            || string.Equals(externalUrl.Scheme, "http", StringComparison.OrdinalIgnoreCase)))
                    {
                        NSWorkspace.SharedWorkspace.OpenUrl(externalUrl);
                    }
                    break;
            }
        }
        #endregion

        #region User Content Controller
        private void RegisterEvents ()
        {
            // Register the Web Controller to receive notifications from our WebView
            foreach (var scriptEvent in WebClientInteropEvents.ALL)
            {
                // Each name becomes window.webkit.messageHandlers.<name> in the page. WebKit
                // rejects a second handler with the same name on one controller.
                _webViewWrapper.Configuration.UserContentController.AddScriptMessageHandler(this, scriptEvent);
            }
        }

        /// <summary>
        /// The interop setup comes before the initial script so native messaging exists when the
        /// web client starts. The script runs at document end, in the main frame only, on every
        /// load, including Refresh reloads.
        /// </summary>
        private void SetupLoadAppScript ()
        {
            // Make script that sets up the native interop and initializes the web client
            var loadAppScript = WebClientInteropScripts.GetSetupNativeInteropScript()
                + SharedWebClientScripts.GetInitialScript(AuthenticationConfiguration.CLIENT_ID, AuthenticationConfiguration.CLIENT_SECRET, ConfigurationUtilities.GetCurrentVersion());

            // Create the script
            var userScript = new WKUserScript(new NSString(loadAppScript), WKUserScriptInjectionTime.AtDocumentEnd, true);

            // Add script to the content controller
            _webViewWrapper.Configuration.UserContentController.AddUserScript(userScript);
        }
        #endregion
        #region UIModel Updating
        private void OnNodesUpdated(IEnumerable<NodeModel> updatedNodes)
        {
            InvokeOnMainThread(() =>
            {
                _webViewWrapper.EvaluateJavaScript(SharedWebClientScripts.GetUIModelUpdateScript(updatedNodes), null);
            });
        }

        private void OnPendingFilesRemoved(object sender, IEnumerable<FileItem> fileItems)
        {
            InvokeOnMainThread(() =>
            {
                _webViewWrapper.EvaluateJavaScript(SharedWebClientScripts.GetRemoveFileFromStoreAreaScript(fileItems), null);
            });
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Tells the web cilent to refresh the current page.
        /// </summary>
        public async Task Refresh()
        {
            // if the javascript has finished loaded to stop this function
            await _checkIsRefreshingLock.WaitAsync();
            // _isRefreshing starts true and only APP_LOADED clears it, so a second Refresh before
            // the page reports loaded is ignored.
            if (!_isRefreshing)
            {
                // The flag is set before the lock is released, so concurrent callers see it and
                // skip. The lock is never held across the awaits below.
                _isRefreshing = true;

                _checkIsRefreshingLock.Release();

                // what methods need to occur before the refresh happens
                OnReloadStart();

                // establish a new connection since the credentials have likely changed
                await HostConnectionManager.Instance.EstablishConnectionToHost();

                // refresh the current page
                _webViewWrapper.LoadRequest(new NSUrlRequest(_webViewWrapper.Url));
            }
            else
            {
                _checkIsRefreshingLock.Release();
            }
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Tell the web client to go to the given URL.
        /// </summary>
        /// <param name="url">The URL to navigate to as a string.</param>
        public void GoToUrl (string url)
        {
            InvokeOnMainThread(() =>
            {
                _webViewWrapper.EvaluateJavaScript(SharedWebClientScripts.GetGoToUrlScript(url), null);
            });
        }

        /// <summary>
        /// Notifies pending files waiting.
        /// </summary>
        /// <param name="fileItems">An enumerable list of files waiting to be uploaded.</param>
        public void NotifyPendingFilesWaiting (IEnumerable<FileItem> fileItems)
        {
            InvokeOnMainThread(() =>
            {
                _webViewWrapper.EvaluateJavaScript(
                    WebClientInteropScripts.GetAddFilesToStoreAreaScript(fileItems),
                    null
                );
            });
        }
        #endregion
    }
}
