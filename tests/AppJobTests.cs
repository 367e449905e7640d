using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The app's jobs, driven from its console as a user would, against the account server
    /// stand-in.
    /// </summary>
    public class AppJobTests
    {
        [Fact]
        public async Task StartShowsThePageAndQuitSavesTheWindowPlacement()
        {
            var installers = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(installers, "Mac"));
            File.WriteAllText(Path.Combine(installers, "Mac", "MacClientVersion.json"), "{\"Version\":\"1.2.0\",\"LastRequiredVersion\":\"1.0.0\"}");
            await using var server = await ServerFixture.StartAsync(null, "--installers", installers);
            string home;
            using (var app = new AppProcess(server.Url))
            {
                home = app.Home;
                app.Expect("[window] Teldarix shown");
                app.Expect("[progress] LoadingSpinner started");
                app.Expect("[window] Teldarix frame 360,165,1200,750");
                app.Expect("[alert] Informational: Update Available: Version 1.2.0 is available");
                app.Send("2");
                app.Expect($"[web view] loading {server.Url}");
                app.Expect("[page] web client loaded in desktop client 1.0.0");
                app.Expect("[web view] loaded");
                app.Expect("[web view] cache cleared (1 records)");
                app.Expect("[page] zoom 1");
                app.Expect("[window] Teldarix shows WKWebViewWrapper");
                app.Expect("[web view] cookie DesktopClient=Mac for 127.0.0.1/");
                app.Expect("[progress] LoadingSpinner stopped");

                app.Send("menu Quit Teldarix");
                app.Expect("[window] Teldarix closed");
                Assert.Equal(0, app.WaitForExit());
            }
            var settings = AppProcess.ReadSettings(home);
            Assert.Equal("360,165,1200,750", settings.MainWindowPlacement);

            settings.MainWindowPlacement = "10,20,1300,800";
            AppProcess.WriteSettings(home, settings);
            using (var app = new AppProcess(server.Url, home))
            {
                app.Expect("[window] Teldarix frame 10,20,1300,800");
                app.Expect("[alert] Informational: Update Available");
                app.Send("2");
                app.Expect("[progress] LoadingSpinner stopped");
                Assert.DoesNotContain("cache cleared", app.Output);
                app.Send("menu Quit Teldarix");
                Assert.Equal(0, app.WaitForExit());
            }
        }

        [Fact]
        public async Task SessionSignsInRefreshesAndSignsOut()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            app.Send("post CHECK_OUT 12");
            app.Expect("[page] node 12 Lease.txt checked out");
            Assert.Equal(11, server.Store.Nodes.Single(i => i.Id == "12").CheckoutInfo.CheckedOutByRoleID);

            var oldAccessToken = server.Store.Sessions.Single().AccessToken;
            app.Send("js webClient.refreshToken()");
            app.Expect("[page] session refreshed");
            app.Send("post CHECK_IN {\"NodeID\":\"12\",\"UploadChanges\":false}");
            app.Expect("[page] node 12 Lease.txt checked in");
            Assert.Null(server.Store.FindSession(oldAccessToken));

            app.Send("post REFRESH_TOKEN_COMPLETE");
            app.Send("post CHECK_OUT 12");
            app.Expect("[alert] Warning: Failed To Check Out File");
            app.Send("1");

            SignIn(app, "alice");
            app.Send("post LOGOUT");
            app.Send("post CHECK_OUT 12");
            app.Expect("[alert] Warning: Failed To Check Out File");
            Assert.Null(server.Store.Nodes.Single(i => i.Id == "12").CheckoutInfo);
        }

        [Fact]
        public async Task CheckOutDownloadsOpensAndOffersToKeepAnOldVersion()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            var checkedOutFiles = Path.Combine(app.Home, ".config", "Teldarix", "CheckedOutFiles");
            app.Send("post CHECK_OUT 12");
            app.Expect("[page] node 12 Lease.txt checked out");
            WaitForOpened(Path.Combine(checkedOutFiles, "1001", "Lease.txt"));

            app.Send("post CHECK_OUT 13");
            app.Expect("[alert] Informational: File Password Required: Please enter password for Salaries.txt. (text, secure");
            app.Send("1 wrong");
            app.Expect("[alert] Warning: File Download Failed: The password for Salaries.txt is incorrect.");
            app.Send("1");
            app.Send("post CHECK_OUT 13");
            app.Expect("[alert] Informational: File Password Required");
            app.Send("1 open-sesame");
            WaitForOpened(Path.Combine(checkedOutFiles, "1002", "Salaries.txt"));
            Assert.Equal("Payroll figures, private", File.ReadAllText(Path.Combine(checkedOutFiles, "1002", "Salaries.txt")));

            var session = server.Store.SignIn("alice", "alice-pw");
            var upload = server.Store.RequestUploads(session, new List<UploadRequest> { new UploadRequest { NodeID = "12", Length = 9 } }).Single();
            server.Store.UploadChunk(session, "12", upload.UploadIdentifier, 0, false, System.Text.Encoding.UTF8.GetBytes("New lease"));
            server.Store.UploadChunk(session, "12", upload.UploadIdentifier, 9, true, null);
            var folder = TestEnvironment.NewFolder();
            app.Send("post CHECK_OUT 12");
            app.Expect("[alert] Warning: Old Version: You have have an old version of Lease.txt.");
            app.Send("1");
            app.Expect("[panel] Select Folder");
            app.Send(folder);
            var newVersionId = server.Store.Nodes.Single(i => i.Id == "12").FileInfo.Id;
            WaitForOpened(Path.Combine(checkedOutFiles, newVersionId.ToString(), "Lease.txt"));
            Assert.Equal("New lease", File.ReadAllText(Path.Combine(checkedOutFiles, newVersionId.ToString(), "Lease.txt")));
            Assert.Equal("Lease for the 2nd floor", File.ReadAllText(Path.Combine(folder, "Lease.txt")));
        }

        [Fact]
        public async Task CheckInUploadsDiscardsOrTakesAChosenFile()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server, "carol");
            var workingCopy = Path.Combine(app.Home, ".config", "Teldarix", "CheckedOutFiles", "2001", "Will.txt");
            app.Send("post CHECK_OUT 22");
            WaitForOpened(workingCopy);
            File.WriteAllText(workingCopy, "Will, with codicil");
            app.Expect("[notification] delivered CHECK_IN_READY_22");
            app.Send("post CHECK_IN {\"NodeID\":\"22\",\"UploadChanges\":true}");
            app.Expect("[alert] Informational: File Version Comment Required: Please enter a file version comment for Will.txt. (text: \"\")");
            app.Send("1 Codicil added");
            app.Expect("[notification] delivered CHECK_IN_SUCCESSFUL_22: Will.txt: Your file was checked in successfully.");
            var version = server.Store.Versions["22"].Last();
            Assert.Equal("Will, with codicil", System.Text.Encoding.UTF8.GetString(server.Store.VersionBytes[version.Id]));
            Assert.Equal("Codicil added", version.NodeComment.Text);
            Assert.False(Directory.Exists(Path.GetDirectoryName(workingCopy)));
            Assert.Null(server.Store.Nodes.Single(i => i.Id == "22").CheckoutInfo);

            var secondCopy = Path.Combine(app.Home, ".config", "Teldarix", "CheckedOutFiles", version.Id.ToString(), "Will.txt");
            app.Send("post CHECK_OUT 22");
            WaitForOpened(secondCopy);
            File.WriteAllText(secondCopy, "discarded");
            app.Send("post CHECK_IN {\"NodeID\":\"22\",\"UploadChanges\":false}");
            app.Expect("[page] node 22 Will.txt checked in");
            Assert.False(File.Exists(secondCopy));
            Assert.Equal(version.Id, server.Store.Nodes.Single(i => i.Id == "22").FileInfo.Id);

            var chosenFile = Path.Combine(TestEnvironment.NewFolder(), "Will.txt");
            File.WriteAllText(chosenFile, "Will, from disk");
            app.Send("post CHECK_IN {\"NodeID\":\"22\",\"UploadChanges\":true}");
            app.Expect("[panel] Open:");
            app.Send(chosenFile);
            app.Expect("[alert] Informational: File Version Comment Required");
            app.Send("1 From disk");
            app.Expect("[page] node 22 Will.txt");
            Assert.Equal("Will, from disk", System.Text.Encoding.UTF8.GetString(server.Store.VersionBytes[server.Store.Nodes.Single(i => i.Id == "22").FileInfo.Id]));
            Assert.True(File.Exists(chosenFile));
        }

        [Fact]
        public async Task ReadyNotificationChecksInAndShowsTheNode()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            var workingCopy = Path.Combine(app.Home, ".config", "Teldarix", "CheckedOutFiles", "1003", "Notes.txt");
            app.Send("post CHECK_OUT 15");
            WaitForOpened(workingCopy);
            File.WriteAllText(workingCopy, "Minutes, amended");
            app.Expect("[notification] delivered CHECK_IN_READY_15: Notes.txt: Your file is available for check in. [action: Check In Now]");

            app.Send("click CHECK_IN_READY_15 action");
            app.Expect("[page] showing node 15");
            app.Expect("[notification] delivered CHECK_IN_SUCCESSFUL_15");
            Assert.Equal("Minutes, amended", System.Text.Encoding.UTF8.GetString(server.Store.VersionBytes[server.Store.Nodes.Single(i => i.Id == "15").FileInfo.Id]));
            app.Send("click CHECK_IN_SUCCESSFUL_15");
            app.Expect("[page] showing node 15");
        }

        [Fact]
        public async Task WatchFolderFilesReachAndLeaveThePage()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            var folder = TestEnvironment.NewFolder();
            app.Send("menu Select Watch Folder");
            app.Expect("[panel] Select Folder");
            app.Send(folder);
            File.WriteAllText(Path.Combine(folder, "Scan.txt"), "scan");
            File.WriteAllText(Path.Combine(folder, ".DS_Store"), "hidden");
            var scanId = app.Expect("[page] store area: added Scan.txt (4 bytes").Split("id ")[1].TrimEnd(')');
            File.WriteAllText(Path.Combine(folder, "Invoice.txt"), "invoice");
            app.Expect("[page] store area: added Invoice.txt (7 bytes");
            File.WriteAllText(Path.Combine(folder, "Invoice.txt"), "invoice, paid");
            app.Expect("[page] store area: removed Invoice.txt (7 bytes");
            app.Expect("[page] store area: added Invoice.txt (13 bytes");
            File.Delete(Path.Combine(folder, "Invoice.txt"));
            app.Expect("[page] store area: removed Invoice.txt (13 bytes");

            app.Send($"post UPLOAD_COMPLETE {scanId}");
            for (var i = 0; i < 50 && File.Exists(Path.Combine(folder, "Scan.txt")); i++)
            {
                await Task.Delay(100);
            }
            Assert.False(File.Exists(Path.Combine(folder, "Scan.txt")));
            Assert.DoesNotContain(".DS_Store", app.Output);

            File.WriteAllText(Path.Combine(folder, "Letter.txt"), "letter");
            app.Expect("[page] store area: added Letter.txt");
            app.Send("post LOGOUT");
            SignIn(app, "alice");
            app.Expect("[page] store area: removed Letter.txt");
            app.Expect("[page] store area: added Letter.txt");

            app.Send("menu Change Watch Folder (Current: " + folder + ")");
            app.Expect("[panel] Select Folder");
            app.Send("");
            app.Expect("[page] store area: removed Letter.txt");
            app.Send("menu Select Watch Folder");
            app.Expect("[menu] clicked Select Watch Folder");
        }

        [Fact]
        public async Task FileOpenedWithTheAppGoesToTheStoreArea()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            var file = Path.Combine(TestEnvironment.NewFolder(), "Receipt.txt");
            File.WriteAllText(file, "receipt");

            app.Send("open " + file);

            app.Expect("[page] store area: added Receipt.txt (7 bytes");
        }

        private static AppProcess StartSignedIn(ServerFixture server, string userName = "alice", string home = null)
        {
            var app = new AppProcess(server.Url, home);
            app.Expect("[progress] LoadingSpinner stopped");
            SignIn(app, userName);
            return app;
        }

        private static void SignIn(AppProcess app, string userName)
        {
            app.Send($"js webClient.login(\"{userName}\", \"{userName}-pw\")");
            app.Expect($"[page] signed in as {userName}");
            app.Send("wait 0.5");
        }

        private static void WaitForOpened(string path)
        {
            for (var i = 0; i < 100 && !(File.Exists(TestEnvironment.OpenedFilesLog) && File.ReadAllLines(TestEnvironment.OpenedFilesLog).Contains(path)); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.Contains(path, File.ReadAllLines(TestEnvironment.OpenedFilesLog));
        }
    }
}
