using System.IO;
using System.Threading.Tasks;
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
    }
}
