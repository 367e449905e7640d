/*
 * Starts the macOS app. At launch it picks the server endpoint and registers the Mac dialog,
 * host-connection and file managers. It then starts the checked-out file, check-in notification
 * and watch folder managers, hooks process-wide exception logging, and wires each main-menu outlet
 * to a click handler and an enable check. Files opened through Finder arrive in OpenFile and go to
 * the pending files manager.
 */
using System;
using System.Threading.Tasks;
using AppKit;
using Foundation;
using SharedLogic.Enums;
using SharedLogic.Managers;
using SharedLogic.PlatformSpecificManagers;
using BellaTo.Utilities;
using BellaTo.WebClientInteropTools;
using BellaTo.PlatformSpecificManagers;
using BellaTo.PlatformSpecificUtilities;

namespace BellaTo
{
	[Register("AppDelegate")]
	public class AppDelegate : NSApplicationDelegate
	{
		/// <summary>
		/// DialogManager must be set up before the exception handlers are attached, because those
		/// handlers show their alert through DialogManager.Instance. Menu wiring comes last and
		/// dereferences every outlet that the nib connected.
		/// </summary>
		public override void DidFinishLaunching(NSNotification notification)
		{
			// Setup connection host for app
			SettingsManager.Instance.EndpointUrl = Environment.GetEnvironmentVariable("ENDPOINT_URL") ?? Configuration.AuthenticationConfiguration.BASE_URL;

			// Setup Platform Specific Managers
			DialogManager.Setup(MacDialogManager.Instance);
			HostConnectionManager.Setup(MacHostConnectionManager.Instance);
			FileManager.Setup(MacFileManager.Instance);

			// Checkout file Serialization
			CheckedOutFilesManager.Initialize();

			// File Check In Notifications
			CheckInNotificationManager.Initialize();

			// Watch Folder Setup
			WatchFolderManager.Initialize();

			// Setup System wide exceptions
			AppDomain.CurrentDomain.UnhandledException += CatchUnhandledException;
			TaskScheduler.UnobservedTaskException += CatchUnobservedTaskException;

			// Menu item setup
			SetupMenuItemHandling();
		}

		public override void WillTerminate(NSNotification notification)
		{
			// Removes this app's delivered notifications from Notification Center, so none stay
			// listed after the app quits.
			NSUserNotificationCenter.DefaultUserNotificationCenter.RemoveAllDeliveredNotifications();
		}

		[Export("applicationShouldTerminateAfterLastWindowClosed:")]
		public override bool ApplicationShouldTerminateAfterLastWindowClosed(NSApplication sender)
		{
			// Returning true quits the app when its last window closes. The Quit menu item relies
			// on this.
			return true;
		}

		/// <summary>
		/// AppKit calls this when a file is opened with the app. The file is queued as a FileItem
		/// and true reports success. Any exception, including one from the FileItem constructor, is
		/// logged, and false tells AppKit the open failed.
		/// </summary>
		[Export("application:openFile:")]
		public override bool OpenFile(NSApplication sender, string filename)
		{
			try
			{
				PendingFilesManager.Instance.ReceiveFile(new SharedLogic.Classes.FileItem(filename));
				return true;
			}
			catch (Exception e)
			{
				Serilog.Log.Error(e, "OPEN_FILE_ERROR");
			}
			return false;
		}

		#region System Exception Handling

		/// <summary>
		/// ExceptionObject need not be an Exception. In that case the cast yields null, and the log
		/// entry and alert still run without exception details.
		/// </summary>
		private void CatchUnhandledException(object sender, UnhandledExceptionEventArgs exceptionEventArgs)
		{
			Serilog.Log.Fatal(exceptionEventArgs.ExceptionObject as Exception, "UNHANDLED_EXCEPTION_ERROR");
			DisplayUnhandledExceptionAlert(exceptionEventArgs.ExceptionObject as Exception);
		}

		private void CatchUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs exceptionEventArgs)
		{
			Serilog.Log.Fatal(exceptionEventArgs.Exception, "UNHANDLED_EXCEPTION_ERROR");
			DisplayUnhandledExceptionAlert(exceptionEventArgs.Exception);
		}

		private void DisplayUnhandledExceptionAlert(Exception e)
		{
			// The returned task is not awaited, so the handler returns while the modal alert is
			// shown.
			DialogManager.Instance.DisplayAlertDialogAsync(new SharedLogic.Classes.DisplayDialogRequest()
			{
				Title = "Oops... We ran into a problem",
				Message = "An unexpected error occured. See your error logs for more detailed information.",
				AlertType = AlertTypeEnum.Error,
				IsModal = true
			});
		}

		#endregion

		#region Menu Item and Application UI Handling

		#region Properties

		[Outlet]
		private NSMenuItem AboutTeldarixMenuItem { get; set; }

		[Outlet]
		private NSMenuItem ChatNowMenuItem { get; set; }

		[Outlet]
		private NSMenuItem CheckForUpdateMenuItem { get; set; }

		[Outlet]
		private NSMenuItem CompleteUserGuideMenuItem { get; set; }

		[Outlet]
		private NSMenuItem EnterQuickLinkMenuItem { get; set; }

		[Outlet]
		private NSMenuItem HelpMenuItem { get; set; }

		[Outlet]
		private NSMenuItem NormalSizeMenuItem { get; set; }

		[Outlet]
		private NSMenuItem QuickStartGuideMenuItem { get; set; }

		[Outlet]
		private NSMenuItem QuitMenuItem { get; set; }

		[Outlet]
		private NSMenuItem RefreshMenuItem { get; set; }

		[Outlet]
		private NSMenuItem ReleaseNotesMenuItem { get; set; }

		[Outlet]
		private NSMenuItem SelectWatchFolderMenuItem { get; set; }

		[Outlet]
		private NSMenuItem ZoomInMenuItem { get; set; }

		[Outlet]
		private NSMenuItem ZoomOutMenuItem { get; set; }

		#endregion

		/// <summary>
		/// AppKit consults each ValidateMenuItem predicate when it validates the menu, and enables
		/// an item only when its predicate returns true. Most web-client items test
		/// WebClientInteropManager.Instance, which stays null until MainViewController creates the
		/// web view.
		/// </summary>
		private void SetupMenuItemHandling()
		{
			// About Teldarix Menu Item
			AboutTeldarixMenuItem.Activated += (sender, args) =>
			{
				WebClientInteropManager.Instance.ShowAboutDialog();
			};
			AboutTeldarixMenuItem.ValidateMenuItem = (menuItem) => { return WebClientInteropManager.Instance != null; };


			// Quit Menu Item
			QuitMenuItem.Activated += (sender, args) => {
				// Closing the main window on the main thread quits the app through
				// ApplicationShouldTerminateAfterLastWindowClosed.
				InvokeOnMainThread(NSWindowUtilities.MainWindow.Close);
			};
			QuitMenuItem.ValidateMenuItem = (menuItem) => { return WebClientInteropManager.Instance != null; };


			// Select Watch Folder Menu Item
			SelectWatchFolderMenuItem.Activated += (sender, args) =>
			{
				// The folder picker runs on the thread pool, so the click handler returns at once.
				Task.Run(async () => await WatchFolderManager.Instance.SelectWatchFolder());
			};
			SelectWatchFolderMenuItem.ValidateMenuItem = (menuItem) => { return true; };
			SelectWatchFolderMenuItem.Title = GetSelectWatchFolderMenuItemTitle();
			// The title is rebuilt on every settings change, so a newly chosen folder shows up in
			// the menu.
			SettingsManager.Instance.OnSettingsChanged += () => { SelectWatchFolderMenuItem.Title = GetSelectWatchFolderMenuItemTitle(); };


			// Enter Quick Link Menu Item
			EnterQuickLinkMenuItem.Activated += (sender, args) =>
			{
				Task.Run(async () =>
				{
					// The prompt is seeded with the current URL, or with an empty string when no
					// web client exists. A null or empty answer navigates nowhere.
					var url = await QuickLinkManager.Instance.GetQuickLinkFromUserAsync(WebClientInteropManager.Instance?.GetCurrentUrl() ?? string.Empty);
					if (!string.IsNullOrEmpty(url))
					{
						WebClientInteropManager.Instance.GoToUrl(url);
					}
				});
			};
			EnterQuickLinkMenuItem.ValidateMenuItem = (menuItem) => { return WebClientInteropManager.Instance != null; };


			// Refresh Menu Item
			RefreshMenuItem.Activated += (sender, args) =>
			{
				Task.Run(WebClientInteropManager.Instance.Refresh);
			};
			RefreshMenuItem.ValidateMenuItem = (menuItem) => { return WebClientInteropManager.Instance != null; };


			// Zoom In Menu Item
			ZoomInMenuItem.Activated += (sender, args) => { ZoomManager.Instance.ZoomIn(); };
			// Zoom In and Zoom Out are enabled only while ZoomManager reports that the step is
			// possible. Normal Size is disabled when the zoom is already the default.
			ZoomInMenuItem.ValidateMenuItem = (menuItem) => { return WebClientInteropManager.Instance != null && ZoomManager.Instance.CanZoomIn; };


			// Zoom Out Menu Item
			ZoomOutMenuItem.Activated += (sender, args) => { ZoomManager.Instance.ZoomOut(); };
			ZoomOutMenuItem.ValidateMenuItem = (menuItem) => { return WebClientInteropManager.Instance != null && ZoomManager.Instance.CanZoomOut; };


			// Normal Menu Item
			NormalSizeMenuItem.Activated += (sender, args) => { ZoomManager.Instance.SetZoomToDefault(); };
			NormalSizeMenuItem.ValidateMenuItem = (menuItem) => { return WebClientInteropManager.Instance != null && !ZoomManager.Instance.IsDefaultZoom; };


			// Help Menu Item
			HelpMenuItem.Activated += (sender, args) => { NSWorkspace.SharedWorkspace.OpenUrl(NSUrl.FromString(Configuration.HelpResourcesConfiguration.HELP_URL)); };
			HelpMenuItem.ValidateMenuItem = (menuItem) => { return true; };


			// Release Notes Menu Item
			ReleaseNotesMenuItem.Activated += (sender, args) => { NSWorkspace.SharedWorkspace.OpenUrl(NSUrl.FromString(Configuration.HelpResourcesConfiguration.RELEASE_NOTES_URL)); };
			ReleaseNotesMenuItem.ValidateMenuItem = (menuItem) => { return true; };


			// Chat Now Menu Item
			ChatNowMenuItem.Activated += (sender, args) => { NSWorkspace.SharedWorkspace.OpenUrl(NSUrl.FromString(Configuration.HelpResourcesConfiguration.CHAT_NOW_URL)); };
			ChatNowMenuItem.ValidateMenuItem = (menuItem) => { return true; };


			// Quick Start Guide Menu Item
			QuickStartGuideMenuItem.Activated += (sender, args) => { NSWorkspace.SharedWorkspace.OpenUrl(NSUrl.FromString(Configuration.HelpResourcesConfiguration.QUICK_START_GUIDE_URL)); };
			QuickStartGuideMenuItem.ValidateMenuItem = (menuItem) => { return true; };


			// Complete User Guide Menu Item
			CompleteUserGuideMenuItem.Activated += (sender, args) => { NSWorkspace.SharedWorkspace.OpenUrl(NSUrl.FromString(Configuration.HelpResourcesConfiguration.COMPLETE_USER_GUIDE_URL)); };
			CompleteUserGuideMenuItem.ValidateMenuItem = (menuItem) => { return true; };


			// Check For Update Menu Item
			CheckForUpdateMenuItem.Title = $"{CheckForUpdateMenuItem.Title} (Current Version: {ConfigurationUtilities.GetCurrentVersion()})";
			CheckForUpdateMenuItem.Activated += (sender, args) =>
			{
				// Passing true marks this check as manual, unlike the launch-time check in
				// MainViewController, which passes false.
				InvokeOnMainThread(async () => await new MacClientUpdateUtility().StartUpdateCheckAsync(true));
			};
			// UpdateInProcess starts true, so this item stays disabled until the launch-time check
			// finishes, and again during any later check.
			CheckForUpdateMenuItem.ValidateMenuItem = (menuItem) => { return !MacClientUpdateUtility.UpdateInProcess; };
		}

		private string GetSelectWatchFolderMenuItemTitle()
		{
			// For example, a stored path Sync gives "Change Watch Folder (Current: Sync)". A null
			// path gives "Select Watch Folder", but an empty string still takes the first branch.
			return (SettingsManager.Instance.WatchFolderPath != null) ? $"Change Watch Folder (Current: {SettingsManager.Instance.WatchFolderPath})" : "Select Watch Folder";
		}

		/// <summary>
		/// Disposes each menu outlet and clears its property. The null checks make a repeated call
		/// do nothing.
		/// </summary>
		private void ReleaseDesignerOutlets()
		{
			if (CheckForUpdateMenuItem != null)
			{
				CheckForUpdateMenuItem.Dispose();
				CheckForUpdateMenuItem = null;
			}

			if (AboutTeldarixMenuItem != null)
			{
				AboutTeldarixMenuItem.Dispose();
				AboutTeldarixMenuItem = null;
			}

			if (ChatNowMenuItem != null)
			{
				ChatNowMenuItem.Dispose();
				ChatNowMenuItem = null;
			}

			if (CompleteUserGuideMenuItem != null)
			{
				CompleteUserGuideMenuItem.Dispose();
				CompleteUserGuideMenuItem = null;
			}

			if (EnterQuickLinkMenuItem != null)
			{
				EnterQuickLinkMenuItem.Dispose();
				EnterQuickLinkMenuItem = null;
			}

			if (HelpMenuItem != null)
			{
				HelpMenuItem.Dispose();
				HelpMenuItem = null;
			}

			if (NormalSizeMenuItem != null)
			{
				NormalSizeMenuItem.Dispose();
				NormalSizeMenuItem = null;
			}

			if (QuickStartGuideMenuItem != null)
			{
				QuickStartGuideMenuItem.Dispose();
				QuickStartGuideMenuItem = null;
			}

			if (QuitMenuItem != null)
			{
				QuitMenuItem.Dispose();
				QuitMenuItem = null;
			}

			if (RefreshMenuItem != null)
			{
				RefreshMenuItem.Dispose();
				RefreshMenuItem = null;
			}

			if (ReleaseNotesMenuItem != null)
			{
				ReleaseNotesMenuItem.Dispose();
				ReleaseNotesMenuItem = null;
			}

			if (SelectWatchFolderMenuItem != null)
			{
				SelectWatchFolderMenuItem.Dispose();
				SelectWatchFolderMenuItem = null;
			}

			if (ZoomInMenuItem != null)
			{
				ZoomInMenuItem.Dispose();
				ZoomInMenuItem = null;
			}

			if (ZoomOutMenuItem != null)
			{
				ZoomOutMenuItem.Dispose();
				ZoomOutMenuItem = null;
			}
		}

		#endregion
	}
}
