/*
 * Runs the account server app in-process on loopback port 0 so the OS picks a free port. It then
 * reads back the address it bound and points the process-wide SettingsManager at it. Each fixture
 * installs its own TestDialogManager, starts CheckedOutFilesManager once per process and, unless
 * userName is null, logs in with the password userName + "-pw". These singletons are shared by
 * every test in the process, so a fixture must be disposed, which logs out and stops the app,
 * before the next test starts.
 */
using AccountServer;
using Microsoft.AspNetCore.Builder;
using SharedLogic.APIAccess.Controllers;
using SharedLogic.Classes;
using SharedLogic.Managers;
using SharedLogic.PlatformSpecificManagers;
using SharedLogic.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Tests
{
    /// <summary>
    /// The account server stand-in on a free loopback port, with the shared managers pointed at it
    /// and a DialogManager that answers as the test says.
    /// </summary>
    public sealed class ServerFixture : IAsyncDisposable
    {
        public WebApplication App { get; private set; }
        public string Url { get; private set; }
        /// <summary>
        /// The Store is looked up through App.Store() on each access, so it always reflects the
        /// running app.
        /// </summary>
        public AccountStore Store => App.Store();
        public TestDialogManager Dialogs { get; } = new TestDialogManager();

        /// <summary>
        /// The flag is static so CheckedOutFilesManager is initialized only once per process,
        /// though a fixture is built for every test.
        /// </summary>
        private static bool _checkedOutFilesManagerStarted;

        public static async Task<ServerFixture> StartAsync(string userName = "alice", params string[] serverArgs)
        {
            var fixture = new ServerFixture();
            // Extra serverArgs such as "--installers" are added after the URL binding.
            fixture.App = AccountServer.Program.Build(new[] { "--urls", "http://127.0.0.1:0" }.Concat(serverArgs).ToArray());
            await fixture.App.StartAsync();
            // Only after StartAsync does App.Urls hold the real port that the OS picked for port
            // 0.
            fixture.Url = fixture.App.Urls.First();
            SettingsManager.Instance.EndpointUrl = fixture.Url;
            SettingsManager.Instance.ClientApplicationID = "YOUR_CLIENT_ID";
            SettingsManager.Instance.ClientApplicationSecret = "YOUR_CLIENT_SECRET";
            SettingsManager.Instance.CheckInDelaySeconds = 0;
            DialogManager.Setup(fixture.Dialogs);
            if (!_checkedOutFilesManagerStarted)
            {
                CheckedOutFilesManager.Initialize();
                _checkedOutFilesManagerStarted = true;
            }
            if (userName != null)
            {
                await SessionManager.Instance.OnSuccessfulLoginAsync(await new OAuthController().AuthenticateAsync(userName, userName + "-pw", null, null, false));
            }
            return fixture;
        }

        public async Task<NodeModel> GetNodeModelAsync(string id)
        {
            var node = await new NodeController().GetAsync(id);
            // A JSON round-trip copies the Node returned by the API into the NodeModel that the
            // managers take, matching properties by name.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<NodeModel>(Newtonsoft.Json.JsonConvert.SerializeObject(node));
        }

        public async ValueTask DisposeAsync()
        {
            // The session is cleared before the app stops, so a later fixture does not start with
            // a token from a server that no longer exists.
            SessionManager.Instance.LoggedOut();
            await App.DisposeAsync();
        }
    }

    /// <summary>
    /// Answers each dialog from the queues, in order, as a user would; an unexpected dialog
    /// cancels.
    /// </summary>
    public class TestDialogManager : DialogManager
    {
        /// <summary>
        /// Only alert and text dialogs are recorded here, and file or folder pickers are not.
        /// </summary>
        public List<DisplayDialogRequest> Shown { get; } = new List<DisplayDialogRequest>();
        public Queue<DisplayDialogResponse> Answers { get; } = new Queue<DisplayDialogResponse>();
        public Queue<string> Paths { get; } = new Queue<string>();
        /// <summary>
        /// Only the sizes are kept, and the progress stream itself is never read.
        /// </summary>
        public List<long> ProgressSizes { get; } = new List<long>();

        public override Task<DisplayDialogResponse> DisplayAlertDialogAsync(DisplayDialogRequest dialogRequest) => Answer(dialogRequest);

        public override Task<DisplayDialogResponse> DisplayTextDialogAsync(DisplayDialogRequest dialogRequest) => Answer(dialogRequest);

        public override Task<IEnumerable<string>> DisplayFileSelectDialogAsync(bool allowMultipleSelection = true) => ChoosePath();

        public override Task<IEnumerable<string>> DisplayFolderSelectDialogAsync(bool allowMultipleSelection = false) => ChoosePath();

        public override void DisplayUpdateDownloadProgressDialog(ProgressStream progressStream, long sizeInBytes)
        {
            ProgressSizes.Add(sizeInBytes);
        }

        private Task<DisplayDialogResponse> Answer(DisplayDialogRequest dialogRequest)
        {
            Shown.Add(dialogRequest);
            // With no queued answer the dialog returns Cancel, so an unplanned prompt stops the
            // flow instead of blocking.
            return Task.FromResult(Answers.Count > 0 ? Answers.Dequeue() : new DisplayDialogResponse(DialogResponseEnum.Cancel));
        }

        private Task<IEnumerable<string>> ChoosePath()
        {
            // Each picker takes at most one path even when multiple selection is allowed, and an
            // empty queue returns no selection.
            IEnumerable<string> paths = Paths.Count > 0 ? new[] { Paths.Dequeue() } : new string[0];
            return Task.FromResult(paths);
        }
    }
}
