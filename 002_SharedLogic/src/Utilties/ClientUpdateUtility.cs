/*
 * Runs the client's update check. It fetches and parses a version description from the endpoint,
 * compares it with the running version, and offers the update in a modal dialog through
 * DialogManager.Instance, which must already be set up. A platform subclass supplies the public
 * check and the install step, while the protected check and the download helper do the shared
 * work. A skipped version is stored in SettingsManager.Instance.SkippedVersion and read back on
 * later automatic checks.
 */
using Newtonsoft.Json;
using Serilog;
using SharedLogic.Classes;
using SharedLogic.Enums;
using SharedLogic.Managers;
using SharedLogic.PlatformSpecificManagers;
using SharedLogic.Utilities;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace SharedLogic.Utilties
{
    /// <summary>
    /// Checks the endpoint's version file and offers the update; the platform subclass knows its
    /// version file and how to install.
    /// </summary>
    public abstract class ClientUpdateUtility
    {
        private const string UPDATE_AVAILABLE_TITLE = "Update Available";
        private const string UPDATE_AVAILABLE_MESSAGE_TEMPLATE = "Version {0} is available. You have version {1}.";
        private const string UPDATE_REQUIRED_MESSAGE_TEMPLATE = "Version {0} is required. You have version {1}.";
        private const string UP_TO_DATE_TITLE = "Up To Date";
        private const string UP_TO_DATE_MESSAGE_TEMPLATE = "Version {0} is the newest version.";
        private const string UPDATE_CHECK_FAILED_TITLE = "Update Check Failed";
        private const string UPDATE_CHECK_FAILED_MESSAGE = "The check for updates could not be completed.";

        public abstract Task StartUpdateCheckAsync(bool manualCheck);

        protected abstract Task StartUpdateAsync();

        /// <summary>
        /// A skipped version is offered again only on a manual check; a version below
        /// LastRequiredVersion can be neither skipped nor put off.
        /// </summary>
        protected async Task StartUpdateCheckAsync(Version currentVersion, string versionFileUrl, bool manualCheck)
        {
            ClientApplicationVersion clientApplicationVersion;
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // versionFileUrl is appended to EndpointUrl as plain text, so one of the two
                    // must carry the joining slash.
                    var versionFileText = await httpClient.GetStringAsync(SettingsManager.Instance.EndpointUrl + versionFileUrl);
                    clientApplicationVersion = JsonConvert.DeserializeObject<ClientApplicationVersion>(versionFileText);
                }
            }
            catch (Exception e)
            {
                // Any failure, whether in the network call or in parsing, is logged; only a manual
                // check tells the user, so an automatic check fails silently.
                Log.Error(e, "UPDATE_CHECK_ERROR");
                if (manualCheck)
                {
                    await DisplayAlertAsync(UPDATE_CHECK_FAILED_TITLE, UPDATE_CHECK_FAILED_MESSAGE, AlertTypeEnum.Warning);
                }
                return;
            }

            var newVersion = clientApplicationVersion.Version;
            // The update is required when the running version is below LastRequiredVersion. With
            // 2.0 running, 2.3 latest and 2.1 last required, the update is required and the dialog
            // offers only Update.
            var updateRequired = currentVersion < clientApplicationVersion.LastRequiredVersion;
            // Nothing is offered when the latest version is not newer, or on an automatic,
            // non-required check of the skipped version. With 2.3 skipped, 2.3 latest, 2.0 running
            // and 1.9 required, an automatic check returns silently, but a manual check still
            // offers 2.3.
            if (newVersion <= currentVersion || (!manualCheck && !updateRequired && newVersion == SettingsManager.Instance.SkippedVersion))
            {
                if (manualCheck)
                {
                    // A manual check reaches this only when no newer version exists, since the
                    // skip clause needs an automatic check.
                    await DisplayAlertAsync(UP_TO_DATE_TITLE, string.Format(UP_TO_DATE_MESSAGE_TEMPLATE, currentVersion), AlertTypeEnum.Information);
                }
                return;
            }

            var response = await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
            {
                Title = UPDATE_AVAILABLE_TITLE,
                Message = string.Format(updateRequired ? UPDATE_REQUIRED_MESSAGE_TEMPLATE : UPDATE_AVAILABLE_MESSAGE_TEMPLATE, newVersion, currentVersion),
                AlertType = AlertTypeEnum.Information,
                ConfirmButtonTitle = "Update",
                CancelButtonTitle = "Later",
                ShowCancelButton = !updateRequired,
                ShowSkipButton = !updateRequired,
                IsModal = true
            });

            // Later stores nothing, so the next automatic check offers the same version again.
            // Skip stores the version, so automatic checks pass over it until a newer one appears.
            if (response.Response == DialogResponseEnum.OK)
            {
                await StartUpdateAsync();
            }
            else if (response.Response == DialogResponseEnum.Skip)
            {
                SettingsManager.Instance.SkippedVersion = newVersion;
            }
        }

        /// <summary>
        /// The progress dialog follows the file stream, and closes when it is disposed.
        /// </summary>
        protected async Task DownloadUpdateFileAsync(string fileUrl, string filePath)
        {
            // With ResponseHeadersRead, the body streams into the file instead of being buffered
            // in memory, and Content-Length is known before copying starts; with no
            // Content-Length, the dialog gets 0.
            using (var httpClient = new HttpClient())
            using (var response = await httpClient.GetAsync(SettingsManager.Instance.EndpointUrl + fileUrl, HttpCompletionOption.ResponseHeadersRead))
            {
                // A non-success status throws before the file is created, so no empty file is left
                // behind for it.
                response.EnsureSuccessStatusCode();
                using (var downloadStream = await response.Content.ReadAsStreamAsync())
                using (var fileStream = new ProgressStream(new FileStream(filePath, FileMode.Create)))
                {
                    // Shown before the copy starts, so the dialog sees every write event; the
                    // using block disposes the stream even when the copy fails.
                    DialogManager.Instance.DisplayUpdateDownloadProgressDialog(fileStream, response.Content.Headers.ContentLength ?? 0);
                    await downloadStream.CopyToAsync(fileStream);
                }
            }
        }

        /// <summary>
        /// A modal alert for update messages; its response is ignored.
        /// </summary>
        private async Task DisplayAlertAsync(string title, string message, AlertTypeEnum alertType)
        {
            await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest
            {
                Title = title,
                Message = message,
                AlertType = alertType,
                IsModal = true
            });
        }
    }
}
