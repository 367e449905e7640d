/*
 * Runs the check-in, client update and error-translation flows against a live account server from
 * ServerFixture. Dialog answers and chosen paths are queued before each call. Later assertions
 * depend on how many dialogs earlier steps showed, so the steps within a test must stay in order.
 */
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using SharedLogic.Managers;
using SharedLogic.Utilties;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The shared managers behind the app's jobs, against the account server stand-in.
    /// </summary>
    public class SharedJobTests
    {
        [Fact]
        public async Task CheckInUploadsAChosenFileInSeveralChunks()
        {
            await using var server = await ServerFixture.StartAsync();
            var chosenFile = Path.Combine(TestEnvironment.NewFolder(), "Lease.txt");
            // 1,500,000 bytes with values cycling modulo 251 give a file whose chunks differ, so
            // lost or reordered chunks would fail the byte comparison.
            File.WriteAllBytes(chosenFile, Enumerable.Range(0, 1_500_000).Select(i => (byte)(i % 251)).ToArray());
            server.Dialogs.Paths.Enqueue(chosenFile);

            await CheckInManager.Instance.CheckInWithChangesAsync(await server.GetNodeModelAsync("12"));

            // The uploaded bytes are looked up under the node's current FileInfo.Id, which proves
            // the check-in created a new version holding the chosen file.
            Assert.Equal(File.ReadAllBytes(chosenFile), server.Store.VersionBytes[server.Store.Nodes.Single(i => i.Id == "12").FileInfo.Id]);
        }

        [Fact]
        public async Task ClientUpdateUtilityOffersSkipsAndRequiresUpdates()
        {
            var installers = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(installers, "Mac"));
            // The server reports version 1.2.0 with 1.1.0 as the last required version.
            File.WriteAllText(Path.Combine(installers, "Mac", "MacClientVersion.json"), "{\"Version\":\"1.2.0\",\"LastRequiredVersion\":\"1.1.0\"}");
            File.WriteAllText(Path.Combine(installers, "Mac", "TeldarixInstaller.dmg"), "installer");
            await using var server = await ServerFixture.StartAsync(null, "--installers", installers);
            // SkippedVersion is a stored setting shared with other tests, so it is cleared to
            // start clean.
            SettingsManager.Instance.SkippedVersion = null;

            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.Skip));
            // Version 1.1.0 meets the required minimum but is older than 1.2.0, so the update is
            // offered with a Skip button, and answering Skip stores 1.2.0.
            await new TestClientUpdateUtility(new Version(1, 1, 0)).StartUpdateCheckAsync(false);
            Assert.True(server.Dialogs.Shown.Single().ShowSkipButton);
            Assert.Equal(new Version(1, 2, 0), SettingsManager.Instance.SkippedVersion);

            // After 1.2.0 has been skipped, an automatic check shows nothing, so Shown still holds
            // one dialog.
            await new TestClientUpdateUtility(new Version(1, 1, 0)).StartUpdateCheckAsync(false);
            Assert.Single(server.Dialogs.Shown);

            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK));
            var required = new TestClientUpdateUtility(new Version(1, 0, 0));
            // Version 1.0.0 is below 1.1.0, so the prompt has no Skip or Cancel button. Answering
            // OK downloads the installer, reporting a size of 9 bytes, the length of "installer".
            await required.StartUpdateCheckAsync(false);
            Assert.False(server.Dialogs.Shown.Last().ShowSkipButton || server.Dialogs.Shown.Last().ShowCancelButton);
            Assert.Equal("installer", File.ReadAllText(required.InstallerPath));
            Assert.Equal(9, Assert.Single(server.Dialogs.ProgressSizes));

            await new TestClientUpdateUtility(new Version(1, 2, 0)).StartUpdateCheckAsync(true);
            Assert.Equal("Up To Date", server.Dialogs.Shown.Last().Title);
            // Port 1 on loopback refuses connections. An automatic check then fails silently and
            // the count stays at 3, while a manual check shows "Update Check Failed".
            SettingsManager.Instance.EndpointUrl = "http://127.0.0.1:1";
            await new TestClientUpdateUtility(new Version(1, 2, 0)).StartUpdateCheckAsync(false);
            Assert.Equal(3, server.Dialogs.Shown.Count);
            await new TestClientUpdateUtility(new Version(1, 2, 0)).StartUpdateCheckAsync(true);
            Assert.Equal("Update Check Failed", server.Dialogs.Shown.Last().Title);
        }

        [Fact]
        public async Task UnauthorizedAndConflictAnswersBecomeUtopiaExceptions()
        {
            await using var server = await ServerFixture.StartAsync();
            var unauthorizedReceived = 0;
            EventHandler handler = (sender, args) => unauthorizedReceived++;
            ControllerBase.UnauthorizedReceived += handler;
            try
            {
                // Clearing the server's sessions makes the client's token invalid while the client
                // still holds it.
                server.Store.Sessions.Clear();
                var unauthorized = await Assert.ThrowsAsync<UtopiaException>(() => new NodeController().GetAsync("12"));
                Assert.Equal(ExceptionTypeEnum.Unauthorized, unauthorized.ExceptionType);
                Assert.Equal(1, unauthorizedReceived);
            }
            finally
            {
                // UnauthorizedReceived is static, so the handler is removed even on failure to
                // keep it from counting in other tests.
                ControllerBase.UnauthorizedReceived -= handler;
            }

            await SessionManager.Instance.OnSuccessfulLoginAsync(await new OAuthController().AuthenticateAsync("bob", "bob-pw", null, null, false));
            // Bob checks out node 12, so alice's own checkout then gets a conflict whose message
            // names the file.
            await new FileCheckInOutController().CheckInOutOperationAsync(new UtopiaSharedClasses.Classes.FileCheckInOutOperation { NodeID = 12, Operation = CheckInOutOperationEnum.CheckOut });
            await SessionManager.Instance.OnSuccessfulLoginAsync(await new OAuthController().AuthenticateAsync("alice", "alice-pw", null, null, false));
            var conflict = await Assert.ThrowsAsync<UtopiaException>(() => new FileCheckInOutController().CheckInOutOperationAsync(new UtopiaSharedClasses.Classes.FileCheckInOutOperation { NodeID = 12, Operation = CheckInOutOperationEnum.CheckOut }));
            Assert.Equal("Lease.txt is checked out by another user.", conflict.Message);
        }

        /// <summary>
        /// Pins the current version and points the check and the download at the Mac installer
        /// paths under the server's installer route. Each instance gets a fresh folder for
        /// InstallerPath.
        /// </summary>
        private class TestClientUpdateUtility : ClientUpdateUtility
        {
            private readonly Version _currentVersion;

            public string InstallerPath { get; } = Path.Combine(TestEnvironment.NewFolder(), "TeldarixInstaller.dmg");

            public TestClientUpdateUtility(Version currentVersion)
            {
                _currentVersion = currentVersion;
            }

            public override Task StartUpdateCheckAsync(bool manualCheck) => StartUpdateCheckAsync(_currentVersion, "/ClientApplicationInstallers/Mac/MacClientVersion.json", manualCheck);

            protected override Task StartUpdateAsync() => DownloadUpdateFileAsync("/ClientApplicationInstallers/Mac/TeldarixInstaller.dmg", InstallerPath);
        }
    }
}
