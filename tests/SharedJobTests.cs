using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using SharedLogic.Managers;
using SharedLogic.Utilities;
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
        public async Task SignInLoadsTheAccountSettings()
        {
            await using var server = await ServerFixture.StartAsync("carol");

            Assert.True(SessionManager.Instance.IsAuthenticated);
            Assert.True(SessionManager.Instance.GetAccountSettings(2).FileVersionCommentRequired);
            Assert.Null(SessionManager.Instance.GetAccountSettings(1));
        }

        [Fact]
        public async Task CheckOutDownloadsIntoTheCheckedOutFolderBehindThePasswordPrompt()
        {
            await using var server = await ServerFixture.StartAsync();
            var lease = await server.GetNodeModelAsync("12");
            await CheckOutManager.Instance.CheckOutAsync(lease);

            var leasePath = Path.Combine(FileUtilities.CHECKED_OUT_FILES_DIRECTORY, "1001", "Lease.txt");
            Assert.Equal("Lease for the 2nd floor", File.ReadAllText(leasePath));
            Assert.Equal(leasePath, (await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo("12")).FilePath);
            Assert.Equal(11, server.Store.Nodes.Single(i => i.Id == "12").CheckoutInfo.CheckedOutByRoleID);
            Assert.Equal(11, lease.CheckoutInfo.CheckedOutByRoleID);
            TestEnvironment.WaitForOpened(leasePath);

            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK, "wrong"));
            await CheckOutManager.Instance.CheckOutAsync(await server.GetNodeModelAsync("13"));
            Assert.Equal("The password for Salaries.txt is incorrect.", server.Dialogs.Shown.Last().Message);
            Assert.Null(await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo("13"));

            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK, "open-sesame"));
            await CheckOutManager.Instance.CheckOutAsync(await server.GetNodeModelAsync("13"));
            Assert.Equal("Payroll figures, private", File.ReadAllText((await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo("13")).FilePath));

            await CheckInManager.Instance.CheckInWithoutChangesAsync(lease);
            await CheckInManager.Instance.CheckInWithoutChangesAsync(await server.GetNodeModelAsync("13"));
        }

        [Fact]
        public async Task CheckInUploadsTheWorkingCopyOrDiscardsIt()
        {
            await using var server = await ServerFixture.StartAsync();
            var notes = await server.GetNodeModelAsync("15");
            await CheckOutManager.Instance.CheckOutAsync(notes);
            var workingCopy = (await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo("15")).FilePath;
            File.WriteAllText(workingCopy, "Minutes, amended");
            await WaitForAsync(async () => (await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo("15")).IsReleased);

            await CheckInManager.Instance.CheckInWithChangesAsync(notes);

            var node = server.Store.Nodes.Single(i => i.Id == "15");
            Assert.Equal("Minutes, amended", System.Text.Encoding.UTF8.GetString(server.Store.VersionBytes[node.FileInfo.Id]));
            Assert.Null(node.CheckoutInfo);
            Assert.False(Directory.Exists(Path.GetDirectoryName(workingCopy)));
            Assert.Null(await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo("15"));

            var lease = await server.GetNodeModelAsync("12");
            await CheckOutManager.Instance.CheckOutAsync(lease);
            var leaseCopy = (await CheckedOutFilesManager.Instance.GetCheckedOutFileInfo("12")).FilePath;
            File.WriteAllText(leaseCopy, "discarded");
            await CheckInManager.Instance.CheckInWithoutChangesAsync(lease);
            Assert.False(File.Exists(leaseCopy));
            Assert.Equal(1001, server.Store.Nodes.Single(i => i.Id == "12").FileInfo.Id);
            Assert.Null(server.Store.Nodes.Single(i => i.Id == "12").CheckoutInfo);
            Assert.Empty(server.Dialogs.Shown);
        }

        [Fact]
        public async Task CheckInAsksForTheCommentTheAccountRequires()
        {
            await using var server = await ServerFixture.StartAsync("carol");
            var will = await server.GetNodeModelAsync("22");
            var chosenFile = Path.Combine(TestEnvironment.NewFolder(), "Will.txt");
            File.WriteAllBytes(chosenFile, new byte[1_500_000]);
            server.Dialogs.Paths.Enqueue(chosenFile);
            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK, "Codicil added"));

            await CheckInManager.Instance.CheckInWithChangesAsync(will);

            Assert.Equal("File Version Comment Required", Assert.Single(server.Dialogs.Shown).Title);
            var version = server.Store.Versions["22"].Last();
            Assert.Equal("Codicil added", version.NodeComment.Text);
            Assert.Equal(1_500_000, server.Store.VersionBytes[version.Id].Length);
            Assert.True(File.Exists(chosenFile));
        }

        [Fact]
        public async Task QuickLinkManagerAcceptsLinksOfTheAccountOnly()
        {
            await using var server = await ServerFixture.StartAsync();
            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK, server.Url + "/#/node/11"));
            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK, server.Url + "/q/lease"));
            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK, "http://127.0.0.1:1/elsewhere"));

            Assert.Equal(server.Url + "/#/node/11", await QuickLinkManager.Instance.GetQuickLinkFromUserAsync(""));
            Assert.Equal(server.Url + "/#/node/12", await QuickLinkManager.Instance.GetQuickLinkFromUserAsync(""));
            Assert.Null(await QuickLinkManager.Instance.GetQuickLinkFromUserAsync(""));

            Assert.Equal(new[] { "Quick Link", "Quick Link", "Quick Link", "Invalid Quick Link" }, server.Dialogs.Shown.Select(i => i.Title));
        }

        [Fact]
        public async Task HostConnectionManagerRetriesThenShutsDown()
        {
            await using var server = await ServerFixture.StartAsync(null);
            var hostConnectionManager = new TestHostConnectionManager();
            await hostConnectionManager.EstablishConnectionToHost();
            Assert.Empty(server.Dialogs.Shown);

            SettingsManager.Instance.EndpointUrl = "http://127.0.0.1:1";
            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK));
            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.Cancel));
            await hostConnectionManager.EstablishConnectionToHost();

            Assert.Equal(2, server.Dialogs.Shown.Count);
            Assert.Equal("Quit", server.Dialogs.Shown[0].CancelButtonTitle);
            Assert.Equal(1, hostConnectionManager.ShutDowns);
        }

        [Fact]
        public async Task ClientUpdateUtilityOffersSkipsAndRequiresUpdates()
        {
            var installers = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(installers, "Mac"));
            File.WriteAllText(Path.Combine(installers, "Mac", "MacClientVersion.json"), "{\"Version\":\"1.2.0\",\"LastRequiredVersion\":\"1.1.0\"}");
            File.WriteAllText(Path.Combine(installers, "Mac", "TeldarixInstaller.dmg"), "installer");
            await using var server = await ServerFixture.StartAsync(null, "--installers", installers);
            SettingsManager.Instance.SkippedVersion = null;

            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.Skip));
            await new TestClientUpdateUtility(new Version(1, 1, 0)).StartUpdateCheckAsync(false);
            Assert.True(server.Dialogs.Shown.Single().ShowSkipButton);
            Assert.Equal(new Version(1, 2, 0), SettingsManager.Instance.SkippedVersion);

            await new TestClientUpdateUtility(new Version(1, 1, 0)).StartUpdateCheckAsync(false);
            Assert.Single(server.Dialogs.Shown);

            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK));
            var required = new TestClientUpdateUtility(new Version(1, 0, 0));
            await required.StartUpdateCheckAsync(false);
            Assert.False(server.Dialogs.Shown.Last().ShowSkipButton || server.Dialogs.Shown.Last().ShowCancelButton);
            Assert.Equal("installer", File.ReadAllText(required.InstallerPath));
            Assert.Equal(9, Assert.Single(server.Dialogs.ProgressSizes));

            await new TestClientUpdateUtility(new Version(1, 2, 0)).StartUpdateCheckAsync(true);
            Assert.Equal("Up To Date", server.Dialogs.Shown.Last().Title);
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
                server.Store.Sessions.Clear();
                var unauthorized = await Assert.ThrowsAsync<UtopiaException>(() => new NodeController().GetAsync("12"));
                Assert.Equal(ExceptionTypeEnum.Unauthorized, unauthorized.ExceptionType);
                Assert.Equal(1, unauthorizedReceived);
            }
            finally
            {
                ControllerBase.UnauthorizedReceived -= handler;
            }

            await SessionManager.Instance.OnSuccessfulLoginAsync(await new OAuthController().AuthenticateAsync("bob", "bob-pw", null, null, false));
            await new FileCheckInOutController().CheckInOutOperationAsync(new UtopiaSharedClasses.Classes.FileCheckInOutOperation { NodeID = 12, Operation = CheckInOutOperationEnum.CheckOut });
            await SessionManager.Instance.OnSuccessfulLoginAsync(await new OAuthController().AuthenticateAsync("alice", "alice-pw", null, null, false));
            var conflict = await Assert.ThrowsAsync<UtopiaException>(() => new FileCheckInOutController().CheckInOutOperationAsync(new UtopiaSharedClasses.Classes.FileCheckInOutOperation { NodeID = 12, Operation = CheckInOutOperationEnum.CheckOut }));
            Assert.Equal("Lease.txt is checked out by another user.", conflict.Message);
        }

        private static async Task WaitForAsync(Func<Task<bool>> condition)
        {
            for (var i = 0; i < 100 && !await condition(); i++)
            {
                await Task.Delay(100);
            }
            Assert.True(await condition());
        }

        private class TestHostConnectionManager : HostConnectionManager
        {
            public int ShutDowns { get; private set; }

            public override Task ShutDownAppAsync()
            {
                ShutDowns++;
                return Task.CompletedTask;
            }
        }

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
