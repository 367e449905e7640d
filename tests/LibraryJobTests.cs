/*
 * Each test starts a fresh account server through ServerFixture, which logs in as alice unless
 * told otherwise, then calls one library controller or manager and checks its return value, the
 * files it wrote and the server's Store. Dialog answers and chosen folders must be queued on
 * server.Dialogs before the call that needs them, because they are used up in order. A queue that
 * runs dry makes the dialog cancel or choose nothing. The fixture is disposed at the end of each
 * test, which logs out the shared session.
 */
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using SharedLogic.Managers;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using UtopiaSharedClasses.Enums;
using UtopiaSharedClasses.Utilities;
using Xunit;

namespace Tests
{
    /// <summary>
    /// J16 to J19: the libraries' public calls against the account server stand-in.
    /// </summary>
    public class LibraryJobTests
    {
        /// <summary>
        /// Each DownloadAsync call asks for a folder once, so two paths are queued for two
        /// downloads. Saving node 12 twice into the same folder keeps the first file and names the
        /// second "Lease (1).txt". The zip call takes a third path.
        /// </summary>
        [Fact]
        public async Task FileDownloadManagerDownloadsFilesAndZips()
        {
            await using var server = await ServerFixture.StartAsync();
            var folder = TestEnvironment.NewFolder();
            var lease = await server.GetNodeModelAsync("12");

            server.Dialogs.Paths.Enqueue(folder);
            server.Dialogs.Paths.Enqueue(folder);
            Assert.Equal(Path.Combine(folder, "Lease.txt"), await FileDownloadManager.Instance.DownloadAsync(lease));
            Assert.Equal(Path.Combine(folder, "Lease (1).txt"), await FileDownloadManager.Instance.DownloadAsync(lease));
            // Reading the renamed copy checks that its content was written, and not only that the
            // path was returned.
            Assert.Equal("Lease for the 2nd floor", File.ReadAllText(Path.Combine(folder, "Lease (1).txt")));

            server.Dialogs.Paths.Enqueue(folder);
            var zipPath = await FileDownloadManager.Instance.DownloadZipAsync(new[] { "12", "14" });
            using (var zip = ZipFile.OpenRead(zipPath))
            {
                // Folder 14 adds its child as "2026/Notes.txt" under its own name, and file 12
                // sits at the root. The entries are sorted because their order in the archive is
                // not part of the check.
                Assert.Equal(new[] { "2026/Notes.txt", "Lease.txt" }, zip.Entries.Select(i => i.FullName).OrderBy(i => i));
            }
            // Folder pickers do not add to Shown, so an empty list means no alert or text dialog
            // came up during the three downloads.
            Assert.Empty(server.Dialogs.Shown);
        }

        /// <summary>
        /// Node 11 is exported as a "Contracts" folder with its subfolder and files. Salaries.txt
        /// needs a password, so the queued OK answer carrying "open-sesame" is used up by the one
        /// prompt.
        /// </summary>
        [Fact]
        public async Task NodeExportManagerExportsADrawerWithItsProtectedFile()
        {
            await using var server = await ServerFixture.StartAsync();
            var folder = TestEnvironment.NewFolder();
            server.Dialogs.Answers.Enqueue(new DisplayDialogResponse(DialogResponseEnum.OK, "open-sesame"));

            await NodeExportManager.Instance.ExportNodeToPathAsync(await server.GetNodeModelAsync("11"), folder, false);

            Assert.Equal("Payroll figures, private", File.ReadAllText(Path.Combine(folder, "Contracts", "Salaries.txt")));
            Assert.Equal("Minutes of the board", File.ReadAllText(Path.Combine(folder, "Contracts", "2026", "Notes.txt")));
            Assert.True(File.Exists(Path.Combine(folder, "Contracts", "Lease.txt")));
            // Assert.Single also proves that the password prompt was the only dialog shown, so the
            // other files needed none.
            Assert.Equal("File Password Required", Assert.Single(server.Dialogs.Shown).Title);
        }

        [Fact]
        public async Task OAuthControllerGrantsAndRefreshesTokens()
        {
            // Passing null skips the fixture's own login, so this test makes the first grant
            // itself.
            await using var server = await ServerFixture.StartAsync(null);
            var tokenInfo = await new OAuthController().AuthenticateAsync("alice", "alice-pw", null, null, false);
            // The refresh call below relies on the session that this login stores.
            await SessionManager.Instance.OnSuccessfulLoginAsync(tokenInfo);
            var oldAccessToken = tokenInfo.AccessToken;

            var refreshed = await new OAuthController().RefreshAccessTokenAsync();

            // A refresh issues a new access token and the server drops the old session, so only
            // the new token resolves in the Store.
            Assert.NotEqual(oldAccessToken, refreshed.AccessToken);
            Assert.NotNull(server.Store.FindSession(refreshed.AccessToken));
            Assert.Null(server.Store.FindSession(oldAccessToken));
            // A wrong password throws a UtopiaException typed Authentication instead of returning
            // a token.
            var error = await Assert.ThrowsAsync<UtopiaException>(() => new OAuthController().AuthenticateAsync("alice", "wrong", null, null, false));
            Assert.Equal(ExceptionTypeEnum.Authentication, error.ExceptionType);
        }

        [Fact]
        public async Task AccountAndAuthenticationControllers()
        {
            await using var server = await ServerFixture.StartAsync("carol");
            Assert.Contains((await new AccountFeatureController().GetAsync()), i => i.FeatureType == AccountFeatureEnum.FullTextSearch);
            // The account has exactly one settings entry, and that entry requires a comment on
            // file versions.
            Assert.True(Assert.Single(await new AccountSettingController().GetAsync()).FileVersionCommentRequired);

            await new AuthenticationController().LogoutAsync();

            // Carol's session is the only one on this server, so logging out leaves the Store with
            // no sessions.
            Assert.Empty(server.Store.Sessions);
        }

        [Fact]
        public async Task NodeControllers()
        {
            await using var server = await ServerFixture.StartAsync();
            Assert.Equal("Lease.txt", (await new NodeController().GetAsync("12")).Name);
            // The children of node 11 come back as 13 and 14 in that order, using paging arguments
            // 1 and 5.
            Assert.Equal(new[] { "13", "14" }, (await new NodeController().GetChildren("11", 1, 5)).Select(i => i.Id));
            Assert.Equal("10", Assert.Single(await new NodeController().GetWorkspaces()).Id);

            // Results are matched back by client identifier. Item "b" points at a parent 99 that
            // does not exist, so it fails on its own while "a" is still created and no exception
            // is thrown.
            var added = await new NodeBatchController().Add(new List<BatchItem<Node>>
            {
                new BatchItem<Node>(new Node { Name = "2027", ParentID = "11", SystemType = NodeEnum.Folder }, "a"),
                new BatchItem<Node>(new Node { Name = "Lost", ParentID = "99", SystemType = NodeEnum.Folder }, "b"),
            });
            Assert.Equal("2027", added.Single(i => i.ClientIdentifier == "a").BatchObject.Name);
            Assert.NotNull(added.Single(i => i.ClientIdentifier == "b").Error);

            // The batch GetChildren call reads only Id from each Node it is given.
            var children = await new NodeBatchController().GetChildren(new List<BatchItem<Node>> { new BatchItem<Node>(new Node { Id = "14" }, "c") });
            Assert.Equal("Notes.txt", Assert.Single(children).BatchObject.Name);
        }

        [Fact]
        public async Task PermissionAndRoleControllers()
        {
            await using var server = await ServerFixture.StartAsync();
            // A batch create reports each item's error, and null means the permission was stored.
            var created = await new NodePermissionsBatchController().Create(new List<BatchItem<Permission>> { new BatchItem<Permission>(new Permission { NodeID = 11, RoleID = 12, View = true }, "p") });
            Assert.Null(Assert.Single(created).Error);
            // Node 11 now has the permission created above. Node 99 has none, so "r" returns an
            // error and no result.
            var queried = await new NodePermissionsBatchController().Query(new List<BatchItem<long>> { new BatchItem<long>(11, "q"), new BatchItem<long>(99, "r") });
            Assert.Equal(12, queried.Single(i => i.ClientIdentifier == "q").BatchObject.RoleID);
            Assert.NotNull(queried.Single(i => i.ClientIdentifier == "r").Error);

            Assert.Equal("Bob Alder", (await new RoleController().Get(12)).Name);
            Assert.Equal(new long[] { 13 }, (await new RoleController().QueryAsync(1, new[] { RoleEnum.Group })).Select(i => i.Id));
            var auditors = await new RoleController().Add(new Role { Name = "Auditors", RoleType = RoleEnum.Group });
            // The new role is given AccountID 1, though the request did not set it.
            Assert.Equal(1, auditors.AccountID);

            // "Auditors" was added just above, so item "t" fails as a duplicate while "s"
            // succeeds.
            var batchAdded = await new RoleBatchController().Add(new List<BatchItem<Role>> { new BatchItem<Role>(new Role { Name = "Clerks", RoleType = RoleEnum.Group }, "s"), new BatchItem<Role>(new Role { Name = "Auditors" }, "t") });
            Assert.Null(batchAdded.Single(i => i.ClientIdentifier == "s").Error);
            Assert.NotNull(batchAdded.Single(i => i.ClientIdentifier == "t").Error);
            var found = await new RoleBatchController().Query(new List<BatchItem<Role>> { new BatchItem<Role>(new Role { Name = "Clerks" }, "u"), new BatchItem<Role>(new Role { Id = 11 }, "v") });
            // A role can be found by name or by id, and the results follow the order of the
            // request.
            Assert.Equal(new[] { "Clerks", "Alice Alder" }, found.Select(i => i.Name));
        }

        [Fact]
        public async Task FileUploadControllerAbandonsAnUpload()
        {
            await using var server = await ServerFixture.StartAsync();
            // The requested Length of 3 matches the three-byte chunk sent at offset 0.
            var upload = Assert.Single(await new FileUploadController().RequestFileUploadAsync(new List<UploadRequest> { new UploadRequest { NodeID = "12", Length = 3 } }));
            await new FileUploadController().UploadChunkAsync("12", upload.UploadIdentifier, 0, false, new byte[] { 1, 2, 3 });

            await new FileUploadController().DeleteAsync("12", upload.UploadIdentifier);

            Assert.Empty(server.Store.Uploads);
            // Once deleted, the upload identifier is unknown to the server, so sending another
            // chunk with it throws.
            await Assert.ThrowsAsync<UtopiaException>(() => new FileUploadController().UploadChunkAsync("12", upload.UploadIdentifier, 0, true));
            // Node 12 still points at file version 1001, so the abandoned upload made no new
            // version.
            Assert.Equal(1001, (await new NodeController().GetAsync("12")).FileInfo.Id);
        }
    }
}
