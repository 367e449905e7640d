/*
 * Hosts the web client in a WKWebView. On first appearance it keeps the nib's spinner view as a
 * loading screen, sizes the window and builds the web view. Off the main thread it then runs the
 * automatic update check, connects to the host and loads the endpoint. When
 * WebClientInteropManager raises OnAppLoaded, the controller clears the web cache once per newer
 * app version, shows the web view, and applies zoom and cookies; OnReloadStart brings the spinner
 * back.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Foundation;
using AppKit;
using WebKit;
using CoreGraphics;
using SharedLogic.Managers;
using BellaTo.WebClientInteropTools;
using BellaTo.Utilities;
using BellaTo.PlatformSpecificManagers;
using BellaTo.PlatformSpecificUtilities;

namespace BellaTo
{
	[Register("MainViewController")]
	public class MainViewController : NSViewController
	{
		#region Properties

		/// <summary>
		/// This default size applies only when no window placement is saved.
		/// </summary>
		private const int DEFAULT_WIDTH = 1200;
		private const int DEFAULT_HEIGHT = 750;

		private const int MIN_WIDTH = 1000;
		private const int MIN_HEIGHT = 660;


		private WKWebViewWrapper _webViewWrapper;
		private NSView _loadingView;

		[Outlet]
		private NSProgressIndicator LoadingSpinner { get; set; }

		#endregion

		#region Constructors

		public MainViewController(IntPtr handle) : base(handle) { }

		#endregion

		#region Override Methods

		public override void ViewWillAppear()
		{
			base.ViewWillAppear();
			Initialize();
		}

		public override void ViewWillDisappear()
		{
			base.ViewWillDisappear();

			SettingsUtilities.SaveMainWindowPlacementValue();
		}

		#endregion

		#region Public Methods

		public void OnAppLoaded()
		{
			InvokeOnMainThread(() =>
			{
				var currentVersion = ConfigurationUtilities.GetCurrentVersion();
				// Clear cache if necessary
				if (SettingsManager.Instance.LastClearedCacheVersion == null || currentVersion > SettingsManager.Instance.LastClearedCacheVersion)
				{
					var dataTypes = new NSSet<NSString>(WKWebsiteDataType.DiskCache, WKWebsiteDataType.MemoryCache);
					WKWebsiteDataStore.DefaultDataStore.FetchDataRecordsOfTypes(dataTypes, dataRecordsNSArray =>
					{
						var dataRecords = new List<WKWebsiteDataRecord>();
						for (uint i = 0; i < dataRecordsNSArray.Count; i++)
						{
							dataRecords.Add(dataRecordsNSArray.GetItem<WKWebsiteDataRecord>(i));
						}

						// The rest of setup runs inside the removal callback, so the page appears
						// only after the disk and memory caches are gone.
						WKWebsiteDataStore.DefaultDataStore.RemoveDataOfTypes(dataTypes, dataRecords.ToArray(), () =>
						{
							// Setup rest of app after cache cleared
							SettingsManager.Instance.LastClearedCacheVersion = currentVersion;
							WebClientInteropManager.Instance?.SetZoom(SettingsManager.Instance.Zoom);

							// The frame is captured before the view swap and set again afterwards,
							// so the window keeps its size and position.
							var windowFrame = NSWindowUtilities.MainWindow.Frame;
							_webViewWrapper.Frame = windowFrame;
							View = _webViewWrapper;

							SetupCookies();

							NSWindowUtilities.MainWindow.SetFrame(windowFrame, false, false);

							LoadingSpinner.StopAnimation(this);
						});
					});
				}
				else
				{
					WebClientInteropManager.Instance?.SetZoom(SettingsManager.Instance.Zoom);

					var windowFrame = NSWindowUtilities.MainWindow.Frame;
					_webViewWrapper.Frame = windowFrame;
					View = _webViewWrapper;

					SetupCookies();

					NSWindowUtilities.MainWindow.SetFrame(windowFrame, false, false);

					LoadingSpinner.StopAnimation(this);
				}
			});
		}

		public void OnReloadStart()
		{
			InvokeOnMainThread(() =>
			{
				// Put the loading spinner view back on since we are reloading
				var windowFrame = NSWindowUtilities.MainWindow.Frame;
				_loadingView.Frame = windowFrame;
				View = _loadingView;

				NSWindowUtilities.MainWindow.SetFrame(windowFrame, false, false);

				LoadingSpinner.StartAnimation(this);
			});
		}

		#endregion

		#region Private Methods

		private void Initialize()
		{
			// Only get run once
			if (_webViewWrapper == null)
			{
				// The nib's view, which holds LoadingSpinner, is kept so OnReloadStart can put it
				// back.
				_loadingView = View;
				LoadingSpinner.StartAnimation(this);
				CreateWebView(SettingsManager.Instance.EndpointUrl);
				NSWindowUtilities.MainWindow.MinSize = new CGSize(MIN_WIDTH, MIN_HEIGHT);

				SetWindowSize();
			}
		}

		private void SetWindowSize()
		{
			if (!string.IsNullOrEmpty(SettingsManager.Instance.MainWindowPlacement))
			{
				SettingsUtilities.SetMainWindowPlacementValue();
				return;
			}

			InvokeOnMainThread(() =>
			{
				NSWindowUtilities.MainWindow.SetContentSize(new CGSize(DEFAULT_WIDTH, DEFAULT_HEIGHT));
				NSWindowUtilities.MainWindow.Center();
			});
		}

		private void SetupCookies()
		{
			foreach (var requiredCookie in Configuration.CookieConfiguration.REQUIRED_COOKIES)
			{
				// The completion handler is null, so the cookies are set without waiting for the
				// store.
				_webViewWrapper.Configuration.WebsiteDataStore.HttpCookieStore.SetCookie(requiredCookie, null);
			}
		}

		private void CreateWebView(string baseUrl)
		{
			var preferences = new WKPreferences { JavaScriptEnabled = true };

			var configuration = new WKWebViewConfiguration
			{
				Preferences = preferences,
				UserContentController = new WKUserContentController()
			};

			// The web view starts with a zero frame, and OnAppLoaded gives it the window frame.
			_webViewWrapper = new WKWebViewWrapper(new CGRect(new CGPoint(0, 0), new CGSize(0, 0)), configuration);
			WebClientInteropManager.Initialize(_webViewWrapper);
			WebClientInteropManager.Instance.OnAppLoaded += OnAppLoaded;
			WebClientInteropManager.Instance.OnReloadStart += OnReloadStart;
			Task.Run(async () => {
				try
				{
					await new MacClientUpdateUtility().StartUpdateCheckAsync(false);
				}
				catch (Exception e)
				{
					// A failed update check must not keep the web client from loading.
					Serilog.Log.Error(e, "UPDATE_CHECK_ERROR");
				}
				// The page loads only after the update check has ended or failed and the host
				// connection call has returned. The load itself is marshalled to the main thread.
				await MacHostConnectionManager.Instance.EstablishConnectionToHost();
				InvokeOnMainThread(() => _webViewWrapper.LoadRequest(new NSUrlRequest(new NSUrl(baseUrl))));
			});
		}

		private void ReleaseDesignerOutlets()
		{
			if (LoadingSpinner != null)
			{
				LoadingSpinner.Dispose();
				LoadingSpinner = null;
			}
		}

		#endregion
	}
}
