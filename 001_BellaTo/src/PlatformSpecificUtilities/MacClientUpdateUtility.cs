/*
 * Provides the Mac side of client updates. It passes the running version and the Mac manifest path
 * to the shared ClientUpdateUtility. When an update is installed, it lets the user choose a
 * folder, downloads the installer disk image there, opens it and shuts the app down. The static
 * UpdateInProcess flag is shared across instances and gates the Check For Update menu item.
 */
using AppKit;
using Foundation;
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.Utilties;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BellaTo.Utilities;
using BellaTo.PlatformSpecificManagers;

namespace BellaTo.PlatformSpecificUtilities
{
	public class MacClientUpdateUtility : ClientUpdateUtility
	{
		#region Properties

		private const string MAC_CLIENT_INSTALLER_FILENAME = "TeldarixInstaller.dmg";
		private const string BASE_MAC_CLIENT_INSTALLER_PATH = "/ClientApplicationInstallers/Mac/";

		/// <summary>
		/// The flag starts true, and every check resets it to false in finally, even when the check
		/// throws.
		/// </summary>
		public static bool UpdateInProcess = true;
		#endregion

		#region Public Methods

		public override async Task StartUpdateCheckAsync(bool manualCheck)
		{
			try
			{
				UpdateInProcess = true;
				await base.StartUpdateCheckAsync(ConfigurationUtilities.GetCurrentVersion(), $"{BASE_MAC_CLIENT_INSTALLER_PATH}MacClientVersion.json", manualCheck);
			}
			finally
			{
				UpdateInProcess = false;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The installer is opened before the app shuts down. Any failure is logged and shown as a
		/// warning, and the app keeps running.
		/// </summary>
		protected override async Task StartUpdateAsync()
		{
			try
			{
				string installerPath = await GetInstallerDownloadPath();
				Serilog.Log.Information($"Install Path: {installerPath}");
				var teldarixInstallerDmgUrl = $"{BASE_MAC_CLIENT_INSTALLER_PATH}{MAC_CLIENT_INSTALLER_FILENAME}";
				await DownloadUpdateFileAsync(teldarixInstallerDmgUrl, installerPath);
				NSWorkspace.SharedWorkspace.OpenFile(installerPath);
				await AppLifecycleUtilities.ShutDownAppAsync();
			}
			catch (Exception e)
			{
				Serilog.Log.Error(e, "Error Installing Update");
				await MacDialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
				{
					Title = "Update Failed",
					Message = "The update could not be installed.",
					AlertType = AlertTypeEnum.Warning,
					IsModal = true
				});
			}
		}

		private async Task<string> GetInstallerDownloadPath()
		{
			string directoryPath = (await MacDialogManager.Instance.DisplayFolderSelectDialogAsync(false, false, "Select a Folder to Dowload Installer")).FirstOrDefault();

			// A null or empty selection, including an empty result list, falls back to the
			// desktop.
			if (string.IsNullOrEmpty(directoryPath))
			{
				// Default to the desktop folder path if no path given
				directoryPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			}

			return Path.Combine(directoryPath, MAC_CLIENT_INSTALLER_FILENAME);
		}

		#endregion
	}
}
