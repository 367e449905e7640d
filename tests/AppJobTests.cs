/*
 * Drives the app through its console as scripted user sessions and checks what it prints, what it
 * writes to disk and what ends up in the server's in-memory store. Each test starts a server with
 * ServerFixture and one or more AppProcess instances. It sends console commands such as menu
 * clicks, alert button numbers with typed text, page posts, js calls and waits. Expect then blocks
 * until a matching line is printed, so the Expect calls must follow the order in which the app
 * prints. Persisted settings are checked by starting a second AppProcess on the same home folder.
 * StartSignedIn, SignIn and CheckOutAndEdit hold the sign-in and check-out steps that several
 * tests start with.
 */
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
        /// <summary>
        /// Runs a fresh home against an installers folder that advertises a newer version, so the
        /// startup update alert must be dismissed before the page load lines are expected. After
        /// quitting, the saved window frame is read back, changed and written again, and the second
        /// launch on the same home must show the changed frame.
        /// </summary>
        [Fact]
        public async Task StartShowsThePageAndQuitSavesTheWindowPlacement()
        {
            var installers = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(installers, "Mac"));
            // The server reports 1.2.0 while the app prints version 1.0.0, which is why both
            // launches show an update alert.
            File.WriteAllText(Path.Combine(installers, "Mac", "MacClientVersion.json"), "{\"Version\":\"1.2.0\",\"LastRequiredVersion\":\"1.0.0\"}");
            // The --installers argument points the server at the folder holding the Mac version
            // file.
            await using var server = await ServerFixture.StartAsync(null, "--installers", installers);
            string home;
            // Home is copied out before the block ends so the settings file can still be read
            // after the process is disposed.
            using (var app = new AppProcess(server.Url))
            {
                home = app.Home;
                app.Expect("[window] Teldarix shown");
                app.Expect("[progress] LoadingSpinner started");
                app.Expect("[window] Teldarix frame 360,165,1200,750");
                app.Expect("[alert] Informational: Update Available: Version 1.2.0 is available");
                // Button 2 is Later in the update alert's button list, which lets startup go on to
                // load the page.
                app.Send("2");
                app.Expect($"[web view] loading {server.Url}");
                app.Expect("[page] web client loaded in desktop client 1.0.0");
                app.Expect("[web view] loaded");
                app.Expect("[web view] cache cleared (1 records)");
                app.Expect("[page] zoom 1");
                app.Expect("[window] Teldarix shows WKWebViewWrapper");
                app.Expect("[web view] cookie DesktopClient=Mac for 127.0.0.1/");
                app.Expect("[progress] LoadingSpinner stopped");

                // Quitting through the menu must close the window and end the process with exit
                // code 0.
                app.Send("menu Quit Teldarix");
                app.Expect("[window] Teldarix closed");
                Assert.Equal(0, app.WaitForExit());
            }
            // ReadSettings decrypts and parses Settings.dat, and the frame stored there must equal
            // the frame printed at startup.
            var settings = AppProcess.ReadSettings(home);
            Assert.Equal("360,165,1200,750", settings.MainWindowPlacement);

            // Writing a different frame into the same home means the next launch has to restore
            // the saved value rather than the default 360,165,1200,750.
            settings.MainWindowPlacement = "10,20,1300,800";
            AppProcess.WriteSettings(home, settings);
            // Passing the existing home reuses the settings file that was just written.
            using (var app = new AppProcess(server.Url, home))
            {
                app.Expect("[window] Teldarix frame 10,20,1300,800");
                app.Expect("[alert] Informational: Update Available");
                app.Send("2");
                app.Expect("[progress] LoadingSpinner stopped");
                // The cache-clear line printed on the first launch must not appear on this second
                // launch in the same home.
                Assert.DoesNotContain("cache cleared", app.Output);
                app.Send("menu Quit Teldarix");
                Assert.Equal(0, app.WaitForExit());
            }
        }

        /// <summary>
        /// A refreshed session must keep working while the old access token disappears from the
        /// store. After REFRESH_TOKEN_COMPLETE, or after LOGOUT, a check-out must fail with a
        /// warning, and the node must end with no checkout info.
        /// </summary>
        [Fact]
        public async Task SessionSignsInRefreshesAndSignsOut()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            app.Send("post CHECK_OUT 12");
            app.Expect("[page] node 12 Lease.txt checked out");
            // The store must record the check-out against role ID 11.
            Assert.Equal(11, server.Store.Nodes.Single(i => i.Id == "12").CheckoutInfo.CheckedOutByRoleID);
            // The page gets the first queued copy of a node once a second, so the check-out's last
            // change goes out before the check-in's.
            TestEnvironment.WaitForOpened(Path.Combine(app.Home, ".config", "Teldarix", "CheckedOutFiles", "1001", "Lease.txt"));
            app.Send("wait 1.5");

            // The token is read before the refresh so the test can afterwards prove that the store
            // no longer finds it; Single also requires exactly one session at this point.
            var oldAccessToken = server.Store.Sessions.Single().AccessToken;
            app.Send("js webClient.refreshToken()");
            app.Expect("[page] session refreshed");
            app.Send("post CHECK_IN {\"NodeID\":\"12\",\"UploadChanges\":false}");
            app.Expect("[page] node 12 Lease.txt checked in");
            // The check-in above goes through after the refresh, so requests still authenticate
            // while the old token is gone from the store.
            Assert.Null(server.Store.FindSession(oldAccessToken));

            // The test expects the check-out that follows this post to fail with a warning alert,
            // and button 1 closes that alert.
            app.Send("post REFRESH_TOKEN_COMPLETE");
            app.Send("post CHECK_OUT 12");
            app.Expect("[alert] Warning: Failed To Check Out File");
            app.Send("1");

            // Signing in again and then logging out must make the next check-out fail in the same
            // way. CheckoutInfo stays null because the earlier check-in cleared it and no later
            // check-out succeeded.
            SignIn(app, "alice");
            app.Send("post LOGOUT");
            app.Send("post CHECK_OUT 12");
            app.Expect("[alert] Warning: Failed To Check Out File");
            Assert.Null(server.Store.Nodes.Single(i => i.Id == "12").CheckoutInfo);
        }

        /// <summary>
        /// Covers four cases: a plain check-out of node 12; a password-protected check-out of node
        /// 13, tried first with a wrong and then with a right password; a second download after the
        /// local copy is deleted; and a check-out of node 12 after the server holds a newer
        /// version, where the old local copy is offered for saving to a chosen folder.
        /// </summary>
        [Fact]
        public async Task CheckOutDownloadsOpensAndOffersToKeepAnOldVersion()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            var checkedOutFiles = Path.Combine(app.Home, ".config", "Teldarix", "CheckedOutFiles");
            app.Send("post CHECK_OUT 12");
            app.Expect("[page] node 12 Lease.txt checked out");
            TestEnvironment.WaitForOpened(Path.Combine(checkedOutFiles, "1001", "Lease.txt"));

            app.Send("post CHECK_OUT 13");
            // Expect matches a substring, so this cut-off text matches the whole password prompt
            // line.
            app.Expect("[alert] Informational: File Password Required: Please enter password for Salaries.txt. (text, secure");
            // The leading 1 presses the alert's first button, and the rest of the line is the text
            // typed into its field.
            app.Send("1 wrong");
            app.Expect("[alert] Warning: File Download Failed: The password for Salaries.txt is incorrect.");
            app.Send("1");
            app.Send("post CHECK_OUT 13");
            app.Expect("[alert] Informational: File Password Required");
            app.Send("1 open-sesame");
            TestEnvironment.WaitForOpened(Path.Combine(checkedOutFiles, "1002", "Salaries.txt"));
            Assert.Equal("Payroll figures, private", File.ReadAllText(Path.Combine(checkedOutFiles, "1002", "Salaries.txt")));
            // A deleted local copy is downloaded again, here behind a password with an ampersand.
            server.Store.FilePasswords["13"] = "open&sesame";
            // Deleting the opened-files log together with the copy keeps the earlier open of this
            // same path from satisfying the next WaitForOpened.
            File.Delete(TestEnvironment.OpenedFilesLog);
            File.Delete(Path.Combine(checkedOutFiles, "1002", "Salaries.txt"));
            app.Send("post CHECK_OUT 13");
            app.Expect("[alert] Informational: File Password Required");
            // The download succeeds only if the ampersand reaches the server unchanged.
            app.Send("1 open&sesame");
            TestEnvironment.WaitForOpened(Path.Combine(checkedOutFiles, "1002", "Salaries.txt"));
            Assert.Equal("Payroll figures, private", File.ReadAllText(Path.Combine(checkedOutFiles, "1002", "Salaries.txt")));

            // A separate session uploads a new version of node 12 through the store. The first
            // chunk at offset 0 carries the 9 bytes of "New lease", and a final call at offset 9
            // with no bytes and the last flag set completes the upload.
            var session = server.Store.SignIn("alice", "alice-pw");
            var upload = server.Store.RequestUploads(session, new List<UploadRequest> { new UploadRequest { NodeID = "12", Length = 9 } }).Single();
            server.Store.UploadChunk(session, "12", upload.UploadIdentifier, 0, false, System.Text.Encoding.UTF8.GetBytes("New lease"));
            server.Store.UploadChunk(session, "12", upload.UploadIdentifier, 9, true, null);
            var folder = TestEnvironment.NewFolder();
            // The app still holds the copy of the older version, so the check-out raises the Old
            // Version warning. Button 1 then opens a folder picker for saving the old copy.
            app.Send("post CHECK_OUT 12");
            app.Expect("[alert] Warning: Old Version: You have have an old version of Lease.txt.");
            app.Send("1");
            app.Expect("[panel] Select Folder");
            app.Send(folder);
            // The node's current FileInfo id, set by the upload above, names the folder the new
            // version is downloaded into.
            var newVersionId = server.Store.Nodes.Single(i => i.Id == "12").FileInfo.Id;
            TestEnvironment.WaitForOpened(Path.Combine(checkedOutFiles, newVersionId.ToString(), "Lease.txt"));
            Assert.Equal("New lease", File.ReadAllText(Path.Combine(checkedOutFiles, newVersionId.ToString(), "Lease.txt")));
            // The chosen folder receives the content of the earlier version, not the new one.
            Assert.Equal("Lease for the 2nd floor", File.ReadAllText(Path.Combine(folder, "Lease.txt")));
        }

        /// <summary>
        /// Checks in node 22 three ways: by uploading the edited working copy with a version
        /// comment, by discarding edits to a second working copy, and by uploading a file picked in
        /// an Open panel when no working copy exists. The picked file is left in place.
        /// </summary>
        [Fact]
        public async Task CheckInUploadsDiscardsOrTakesAChosenFile()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server, "carol");
            // File info id 2001 is the folder the first working copy of node 22 is opened from.
            var workingCopy = CheckOutAndEdit(app, "22", 2001, "Will.txt", "Will, with codicil");
            app.Send("post CHECK_IN {\"NodeID\":\"22\",\"UploadChanges\":true}");
            app.Expect("[alert] Informational: File Version Comment Required: Please enter a file version comment for Will.txt. (text: \"\")");
            app.Send("1 Codicil added");
            app.Expect("[notification] delivered CHECK_IN_SUCCESSFUL_22: Will.txt: Your file was checked in successfully.");
            app.Expect("[page] node 22 Will.txt checked in");
            // The store's last version of node 22 must hold both the uploaded bytes and the
            // comment typed into the prompt.
            var version = server.Store.Versions["22"].Last();
            Assert.Equal("Will, with codicil", System.Text.Encoding.UTF8.GetString(server.Store.VersionBytes[version.Id]));
            Assert.Equal("Codicil added", version.NodeComment.Text);
            // After the upload, the whole version folder is gone, not just the file inside it.
            Assert.False(Directory.Exists(Path.GetDirectoryName(workingCopy)));
            Assert.Null(server.Store.Nodes.Single(i => i.Id == "22").CheckoutInfo);

            // The new version's id becomes the folder name of the next working copy.
            var secondCopy = Path.Combine(app.Home, ".config", "Teldarix", "CheckedOutFiles", version.Id.ToString(), "Will.txt");
            app.Send("post CHECK_OUT 22");
            TestEnvironment.WaitForOpened(secondCopy);
            // The pause lets the check-out's queued page update go out before the check-in, as in
            // the session test.
            app.Send("wait 1.5");
            File.WriteAllText(secondCopy, "discarded");
            app.Send("post CHECK_IN {\"NodeID\":\"22\",\"UploadChanges\":false}");
            app.Expect("[page] node 22 Will.txt checked in");
            Assert.False(File.Exists(secondCopy));
            // Discarding the edits leaves the node's current version unchanged.
            Assert.Equal(version.Id, server.Store.Nodes.Single(i => i.Id == "22").FileInfo.Id);

            var chosenFile = Path.Combine(TestEnvironment.NewFolder(), "Will.txt");
            File.WriteAllText(chosenFile, "Will, from disk");
            // The discard removed the working copy, and the test expects an Open panel where the
            // file to upload is chosen.
            app.Send("post CHECK_IN {\"NodeID\":\"22\",\"UploadChanges\":true}");
            app.Expect("[panel] Open:");
            app.Send(chosenFile);
            app.Expect("[alert] Informational: File Version Comment Required");
            app.Send("1 From disk");
            // The line is matched by its prefix alone, whatever follows the node name.
            app.Expect("[page] node 22 Will.txt");
            Assert.Equal("Will, from disk", System.Text.Encoding.UTF8.GetString(server.Store.VersionBytes[server.Store.Nodes.Single(i => i.Id == "22").FileInfo.Id]));
            // Unlike a working copy, the chosen file must still exist after it is uploaded.
            Assert.True(File.Exists(chosenFile));
        }

        /// <summary>
        /// Clicking the Check In Now action on the ready notification must show node 15 and check
        /// in the edited copy. Clicking the success notification afterwards must show the node
        /// again.
        /// </summary>
        [Fact]
        public async Task ReadyNotificationChecksInAndShowsTheNode()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            CheckOutAndEdit(app, "15", 1003, "Notes.txt", "Minutes, amended");
            // Output holds every printed line, so this checks the full text and action button of
            // the notification that CheckOutAndEdit already waited for.
            Assert.Contains("[notification] delivered CHECK_IN_READY_15: Notes.txt: Your file is available for check in. [action: Check In Now]", app.Output);

            app.Send("click CHECK_IN_READY_15 action");
            app.Expect("[page] showing node 15");
            app.Expect("[notification] delivered CHECK_IN_SUCCESSFUL_15");
            Assert.Equal("Minutes, amended", System.Text.Encoding.UTF8.GetString(server.Store.VersionBytes[server.Store.Nodes.Single(i => i.Id == "15").FileInfo.Id]));
            app.Send("click CHECK_IN_SUCCESSFUL_15");
            app.Expect("[page] showing node 15");
        }

        /// <summary>
        /// Picks a watch folder and follows how files created, rewritten and deleted there show up
        /// as store-area additions and removals on the page. It also checks that UPLOAD_COMPLETE
        /// deletes the uploaded file, that signing in again re-adds the remaining file, and that
        /// cancelling the folder choice removes it.
        /// </summary>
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
            // The hidden .DS_Store file is expected never to reach the page, which is checked
            // after the upload.
            File.WriteAllText(Path.Combine(folder, ".DS_Store"), "hidden");
            // The added line ends with "id <value>)". Taking the text after "id " and trimming the
            // closing parenthesis gives the entry's id, so a line ending "id 7f3c)" yields "7f3c"
            // for UPLOAD_COMPLETE.
            var scanId = app.Expect("[page] store area: added Scan.txt (4 bytes").Split("id ")[1].TrimEnd(')');
            File.WriteAllText(Path.Combine(folder, "Invoice.txt"), "invoice");
            app.Expect("[page] store area: added Invoice.txt (7 bytes");
            // Rewriting the file grows it from 7 to 13 bytes. The page sees the old entry removed
            // and then a new entry added.
            File.WriteAllText(Path.Combine(folder, "Invoice.txt"), "invoice, paid");
            app.Expect("[page] store area: removed Invoice.txt (7 bytes");
            app.Expect("[page] store area: added Invoice.txt (13 bytes");
            File.Delete(Path.Combine(folder, "Invoice.txt"));
            app.Expect("[page] store area: removed Invoice.txt (13 bytes");

            app.Send($"post UPLOAD_COMPLETE {scanId}");
            // The file is deleted asynchronously, so it is polled every 100 ms for up to 50 tries,
            // about 5 seconds, before the assertion.
            for (var i = 0; i < 50 && File.Exists(Path.Combine(folder, "Scan.txt")); i++)
            {
                await Task.Delay(100);
            }
            Assert.False(File.Exists(Path.Combine(folder, "Scan.txt")));
            Assert.DoesNotContain(".DS_Store", app.Output);

            File.WriteAllText(Path.Combine(folder, "Letter.txt"), "letter");
            app.Expect("[page] store area: added Letter.txt");
            // After logging out and signing in again, the remaining file must be removed from the
            // page and added back.
            app.Send("post LOGOUT");
            SignIn(app, "alice");
            app.Expect("[page] store area: removed Letter.txt");
            app.Expect("[page] store area: added Letter.txt");

            // While a folder is watched, the menu item's title includes the current path, so the
            // full title is needed to click it.
            app.Send("menu Change Watch Folder (Current: " + folder + ")");
            app.Expect("[panel] Select Folder");
            // An empty answer cancels the panel, which must remove the watched file's entry.
            app.Send("");
            app.Expect("[page] store area: removed Letter.txt");
            // Once the watch is cleared, the item is titled Select Watch Folder again.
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

            // The console open command hands the file to the app as if it had been opened with it.
            app.Send("open " + file);

            app.Expect("[page] store area: added Receipt.txt (7 bytes");
        }

        /// <summary>
        /// The text after DOWNLOAD_SYSTEM_LOGS is what gets written. A second save into the same
        /// folder must produce "SystemLogs (1).txt" instead of overwriting the first file, and a
        /// cancelled folder panel must write nothing.
        /// </summary>
        [Fact]
        public async Task SystemLogsAreSavedToAChosenFolderAndOpened()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            var folder = TestEnvironment.NewFolder();
            app.Send("post DOWNLOAD_SYSTEM_LOGS page log line");
            app.Expect("[panel] Select Folder");
            app.Send(folder);
            app.Expect("[workspace] open " + Path.Combine(folder, "SystemLogs.txt"));
            app.Send("post DOWNLOAD_SYSTEM_LOGS second log");
            app.Expect("[panel] Select Folder");
            app.Send(folder);
            app.Expect("[workspace] open " + Path.Combine(folder, "SystemLogs (1).txt"));
            Assert.Equal("page log line", File.ReadAllText(Path.Combine(folder, "SystemLogs.txt")));
            Assert.Equal("second log", File.ReadAllText(Path.Combine(folder, "SystemLogs (1).txt")));

            app.Send("post DOWNLOAD_SYSTEM_LOGS cancelled");
            app.Expect("[panel] Select Folder");
            app.Send("");
            app.Send("menu Quit");
            Assert.Equal(0, app.WaitForExit());
            // Exactly two files confirm that the cancelled save left nothing behind.
            Assert.Equal(2, Directory.GetFiles(folder).Length);
        }

        /// <summary>
        /// The prompt comes filled in with the server URL. A /q/ quick link is resolved by the
        /// server to a node route, and a #/node URL is followed unchanged. An unknown quick link or
        /// text that is not a URL raises the Invalid Quick Link warning.
        /// </summary>
        [Fact]
        public async Task QuickLinksOfTheAccountTakeThePageThere()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            app.Send("menu Enter Quick Link");
            app.Expect($"[alert] Informational: Quick Link: Please enter your quick link or url: (text: \"{server.Url}\")");
            app.Send($"1 {server.Url}/q/lease");
            // The quick link name lease resolves to node 12 on the server.
            app.Expect($"[page] going to {server.Url}/#/node/12");
            app.Send("menu Enter Quick Link");
            app.Expect("[alert] Informational: Quick Link");
            app.Send($"1 {server.Url}/#/node/14");
            app.Expect($"[page] going to {server.Url}/#/node/14");

            app.Send("menu Enter Quick Link");
            app.Expect("[alert] Informational: Quick Link");
            app.Send($"1 {server.Url}/q/unknown");
            app.Expect("[alert] Warning: Invalid Quick Link: The quick link or url you have entered is invalid");
            app.Send("1");
            app.Send("menu Enter Quick Link");
            app.Expect("[alert] Informational: Quick Link");
            app.Send("1 not a link");
            app.Expect("[alert] Warning: Invalid Quick Link");
        }

        /// <summary>
        /// Zoom steps by 0.1 from 1 up to 1.5 and down to 0.5. The matching menu item is disabled
        /// at each end, and Normal Size is disabled at 1. The last value is saved and sent to the
        /// page on the next launch.
        /// </summary>
        [Fact]
        public async Task ZoomIsBoundedSavedAndSentToThePage()
        {
            await using var server = await ServerFixture.StartAsync(null);
            string home;
            using (var app = new AppProcess(server.Url))
            {
                home = app.Home;
                app.Expect("[progress] LoadingSpinner stopped");
                app.Send("menu Normal Size");
                app.Expect("[menu] Normal Size is disabled");
                foreach (var zoom in new[] { "1.1", "1.2", "1.3", "1.4", "1.5" })
                {
                    app.Send("menu Zoom In");
                    app.Expect("[page] zoom " + zoom);
                }
                app.Send("menu Zoom In");
                app.Expect("[menu] Zoom In is disabled");
                app.Send("menu Normal Size");
                app.Expect("[page] zoom 1");
                foreach (var zoom in new[] { "0.9", "0.8", "0.7", "0.6", "0.5" })
                {
                    app.Send("menu Zoom Out");
                    app.Expect("[page] zoom " + zoom);
                }
                app.Send("menu Zoom Out");
                app.Expect("[menu] Zoom Out is disabled");
                app.Send("menu Quit");
                Assert.Equal(0, app.WaitForExit());
            }
            // The last step down, 0.5, is what the settings file holds after quitting.
            Assert.Equal(0.5, AppProcess.ReadSettings(home).Zoom);
            using (var app = new AppProcess(server.Url, home))
            {
                // This process is never quit; disposing the AppProcess kills it.
                app.Expect("[page] zoom 0.5");
            }
        }

        /// <summary>
        /// Refresh swaps the window to a plain view while the page reloads and then back to the web
        /// view. Once the server is stopped, HOST_CONNECTION_LOST raises a critical alert. Retry
        /// fails again, and Quit closes the window with exit code 0.
        /// </summary>
        [Fact]
        public async Task RefreshReloadsThePageAndALostHostAsksToRetryOrQuit()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = new AppProcess(server.Url);
            app.Expect("[progress] LoadingSpinner stopped");
            app.Send("menu Refresh");
            app.Expect("[window] Teldarix shows NSView");
            app.Expect("[progress] LoadingSpinner started");
            app.Expect($"[web view] loading {server.Url}");
            app.Expect("[page] web client loaded");
            app.Expect("[window] Teldarix shows WKWebViewWrapper");
            app.Expect("[progress] LoadingSpinner stopped");

            // Stopping the server makes the Retry attempt fail.
            await server.App.StopAsync();
            app.Send("post HOST_CONNECTION_LOST");
            app.Expect("[alert] Critical: Unable to Connect: The server could not be reached. Check your internet connection and try again. [1 Retry] [2 Quit]");
            app.Send("1");
            app.Expect("[alert] Critical: Unable to Connect: The server still could not be reached.");
            app.Send("2");
            app.Expect("[window] Teldarix closed");
            Assert.Equal(0, app.WaitForExit());
        }

        /// <summary>
        /// The help menu items open fixed addresses through the workspace. OPEN_EXTERNAL_IFRAME
        /// opens the https address, but the ftp one is never opened or printed.
        /// </summary>
        [Fact]
        public async Task AboutHelpAndExternalLinks()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = new AppProcess(server.Url);
            app.Expect("[progress] LoadingSpinner stopped");
            app.Send("menu About Teldarix");
            app.Expect("[page] about dialog shown");
            app.Send("menu Help");
            app.Expect("[workspace] open http://support.docvault.example");
            app.Send("menu Release Notes");
            app.Expect("[workspace] open https://www.docvault.example/teldarix-release-notes");
            app.Send("menu Chat Now");
            app.Expect("[workspace] open https://www.docvault.example/technical-support/");
            app.Send("menu Quick Start Guide");
            app.Expect("[workspace] open http://support.docvault.example/customer/portal/articles/2378845-quick-start-guide");
            app.Send("menu Complete User Guide");
            app.Expect("[workspace] open http://support.docvault.example/customer/en/portal/articles/2378849-user-guide");

            // The ftp address is posted first, so by the time the https open line appears, the ftp
            // post has been handled and the final DoesNotContain is meaningful.
            app.Send("post OPEN_EXTERNAL_IFRAME ftp://files.docvault.example/report.pdf");
            app.Send("post OPEN_EXTERNAL_IFRAME https://sign.docvault.example/envelope/7");
            app.Expect("[workspace] open https://sign.docvault.example/envelope/7");
            Assert.DoesNotContain("ftp://", app.Output);
        }

        /// <summary>
        /// Choosing Update asks for a folder, shows a download window whose progress reaches 1,
        /// opens the saved installer and quits. A second fresh home chooses Skip, which stores
        /// 1.2.0 as the skipped version, so a third launch in that home shows no update alert.
        /// </summary>
        [Fact]
        public async Task CheckForUpdatesDownloadsTheInstallerOrSkipsTheVersion()
        {
            var installers = TestEnvironment.NewFolder();
            Directory.CreateDirectory(Path.Combine(installers, "Mac"));
            File.WriteAllText(Path.Combine(installers, "Mac", "MacClientVersion.json"), "{\"Version\":\"1.2.0\",\"LastRequiredVersion\":\"1.0.0\"}");
            // The installer is 4,000,000 zero bytes, so the download can be checked by its length.
            File.WriteAllBytes(Path.Combine(installers, "Mac", "TeldarixInstaller.dmg"), new byte[4_000_000]);
            await using var server = await ServerFixture.StartAsync(null, "--installers", installers);
            var folder = TestEnvironment.NewFolder();
            using (var app = new AppProcess(server.Url))
            {
                app.Expect("[alert] Informational: Update Available: Version 1.2.0 is available. You have version 1.0.0. [1 Update] [2 Later] [3 Skip]");
                // Later only postpones the offer, and Check for Updates in the menu must raise the
                // same alert again.
                app.Send("2");
                app.Expect("[progress] LoadingSpinner stopped");
                app.Send("menu Check for Updates");
                app.Expect("[alert] Informational: Update Available");
                app.Send("1");
                app.Expect("[panel] Select Folder: Select a Folder to Dowload Installer");
                app.Send(folder);
                app.Expect("[window] Downloading Update shown");
                // A progress value of 1 must be printed before the download window closes.
                app.Expect("[progress] ProgressIndicator 1");
                app.Expect("[window] Downloading Update closed");
                app.Expect("[workspace] open " + Path.Combine(folder, "TeldarixInstaller.dmg"));
                app.Expect("[window] Teldarix closed");
                Assert.Equal(0, app.WaitForExit());
            }
            Assert.Equal(4_000_000, new System.IO.FileInfo(Path.Combine(folder, "TeldarixInstaller.dmg")).Length);

            string home;
            using (var app = new AppProcess(server.Url))
            {
                home = app.Home;
                app.Expect("[alert] Informational: Update Available");
                app.Send("3");
                app.Expect("[progress] LoadingSpinner stopped");
                app.Send("menu Quit");
                Assert.Equal(0, app.WaitForExit());
            }
            // Parsing the stored string as a Version compares it by value rather than by its text.
            Assert.Equal(new System.Version(1, 2, 0), System.Version.Parse(AppProcess.ReadSettings(home).SkippedVersion));
            using (var app = new AppProcess(server.Url, home))
            {
                app.Expect("[progress] LoadingSpinner stopped");
                app.Send("menu Quit");
                Assert.Equal(0, app.WaitForExit());
                Assert.DoesNotContain("Update Available", app.Output);
            }
        }

        /// <summary>
        /// CheckOutAndEdit leaves one delivered ready notification, which quitting must remove. The
        /// saved placement is the default frame.
        /// </summary>
        [Fact]
        public async Task QuitSavesThePlacementAndRemovesDeliveredNotifications()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);
            CheckOutAndEdit(app, "12", 1001, "Lease.txt", "Lease, signed");

            app.Send("menu Quit Teldarix");

            app.Expect("[notification] removed all (1)");
            Assert.Equal(0, app.WaitForExit());
            // The AppProcess is disposed only when the method ends, so its Home is still available
            // here.
            Assert.Equal("360,165,1200,750", AppProcess.ReadSettings(app.Home).MainWindowPlacement);
        }

        /// <summary>
        /// A non-GUID id in UPLOAD_COMPLETE and a check-out of unknown node 99 each end in an
        /// UNHANDLED_EXCEPTION_ERROR line and a critical alert. The log files must then hold a
        /// fatal entry naming FormatException and NullReferenceException.
        /// </summary>
        [Fact]
        public async Task UnhandledExceptionsAreLoggedAndAlerted()
        {
            await using var server = await ServerFixture.StartAsync(null);
            using var app = StartSignedIn(server);

            app.Send("post UPLOAD_COMPLETE not-a-guid");
            app.Expect("UNHANDLED_EXCEPTION_ERROR");
            app.Expect("[alert] Critical: Oops... We ran into a problem: An unexpected error occured.");
            app.Send("1");

            app.Send("post CHECK_OUT 99");
            app.Expect("CHECK_OUT_FILE_ERROR");
            // The longer timeout leaves room for an exception from an unawaited faulted task,
            // which is reported when the runtime collects it; AppProcess shortens that wait with
            // DOTNET_GCgen0size.
            app.Expect("UNHANDLED_EXCEPTION_ERROR", System.TimeSpan.FromSeconds(90));
            app.Expect("[alert] Critical: Oops... We ran into a problem");
            app.Send("1");
            app.Send("menu Quit");
            Assert.Equal(0, app.WaitForExit());
            // Every file in the Logs folder is read and joined, so the log text is found whichever
            // file it went into.
            var log = string.Join("\n", Directory.GetFiles(Path.Combine(app.Home, ".config", "Teldarix", "Logs")).Select(File.ReadAllText));
            Assert.Contains("[FTL] UNHANDLED_EXCEPTION_ERROR", log);
            Assert.Contains("FormatException", log);
            Assert.Contains("NullReferenceException", log);
        }

        /// <summary>
        /// Waits for the startup page load to finish before signing in, so the login call runs
        /// against a loaded page. The caller owns the returned process and must dispose it.
        /// </summary>
        private static AppProcess StartSignedIn(ServerFixture server, string userName = "alice", string home = null)
        {
            var app = new AppProcess(server.Url, home);
            app.Expect("[progress] LoadingSpinner stopped");
            SignIn(app, userName);
            return app;
        }

        /// <summary>
        /// The password is the user name plus "-pw", the same pattern used when the check-out test
        /// signs in through the store. After the signed-in line appears, the app is told to wait
        /// half a second.
        /// </summary>
        private static void SignIn(AppProcess app, string userName)
        {
            app.Send($"js webClient.login(\"{userName}\", \"{userName}-pw\")");
            app.Expect($"[page] signed in as {userName}");
            app.Send("wait 0.5");
        }

        /// <summary>
        /// Checks the file out, edits the working copy and waits until it is ready for check in.
        /// </summary>
        private static string CheckOutAndEdit(AppProcess app, string nodeID, long fileInfoID, string name, string text)
        {
            // The path is built from the file info id, so id 2001 and Will.txt give
            // CheckedOutFiles/2001/Will.txt under the home's config folder.
            var workingCopy = Path.Combine(app.Home, ".config", "Teldarix", "CheckedOutFiles", fileInfoID.ToString(), name);
            app.Send("post CHECK_OUT " + nodeID);
            TestEnvironment.WaitForOpened(workingCopy);
            File.WriteAllText(workingCopy, text);
            // The ready notification confirms that the app noticed the edit before the caller goes
            // on.
            app.Expect("[notification] delivered CHECK_IN_READY_" + nodeID);
            return workingCopy;
        }
    }
}
