/*
 * Runs the built app as a child dotnet process with its own home folder, redirected console
 * streams and the server address in ENDPOINT_URL. Reader callbacks append stdout and stderr lines
 * to one shared list. Expect consumes that list in order under its lock, moving a cursor past each
 * matched line and waiting on the monitor until Add signals a new line, the deadline passes or
 * stdout ends. Static helpers read and write the encrypted settings file of a home, so tests can
 * check or seed persisted state between launches.
 */
using Newtonsoft.Json;
using SharedLogic.Classes;
using SharedLogic.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The app started as a user would, with its own home folder and ENDPOINT_URL, driven through
    /// its console.
    /// </summary>
    public sealed class AppProcess : IDisposable
    {
        private static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromSeconds(30);

        private readonly Process _process;
        private readonly List<string> _lines = new List<string>();
        /// <summary>
        /// Index of the first line Expect has not consumed yet, so a line matched once cannot
        /// satisfy a later Expect.
        /// </summary>
        private int _readUpTo;
        /// <summary>
        /// Set only when stdout reports end of stream; stderr ending does not set it.
        /// </summary>
        private bool _outputEnded;

        public string Home { get; }

        public AppProcess(string endpointUrl, string home = null)
        {
            Home = home ?? TestEnvironment.NewFolder();
            var startInfo = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "BellaTo.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Home
            };
            startInfo.Environment["ENDPOINT_URL"] = endpointUrl;
            startInfo.Environment["HOME"] = Home;
            // With XDG_CONFIG_HOME removed, configuration falls under HOME/.config, where
            // SettingsPath looks.
            startInfo.Environment.Remove("XDG_CONFIG_HOME");
            // A small first-generation budget makes the runtime collect, and so report a faulted
            // task that nobody awaits, within seconds instead of whenever memory fills up.
            startInfo.Environment["DOTNET_GCgen0size"] = "0x10000";
            _process = new Process { StartInfo = startInfo };
            // OutputDataReceived passes null data at end of stream, which marks the output as
            // ended without adding a line.
            _process.OutputDataReceived += (sender, e) => Add(e.Data, e.Data == null);
            _process.ErrorDataReceived += (sender, e) => Add(e.Data, false);
            _process.Start();
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public string Output
        {
            get
            {
                lock (_lines)
                {
                    return string.Join("\n", _lines);
                }
            }
        }

        public void Send(string line)
        {
            _process.StandardInput.WriteLine(line);
            _process.StandardInput.Flush();
        }

        /// <summary>
        /// The next printed line, after those already matched, that holds text.
        /// </summary>
        public string Expect(string text, TimeSpan? timeout = null)
        {
            var deadline = DateTime.UtcNow + (timeout ?? DEFAULT_TIMEOUT);
            lock (_lines)
            {
                while (true)
                {
                    var index = _lines.FindIndex(_readUpTo, i => i.Contains(text));
                    if (index >= 0)
                    {
                        _readUpTo = index + 1;
                        return _lines[index];
                    }
                    var left = deadline - DateTime.UtcNow;
                    // Fails with the whole output once the deadline has passed or stdout has ended
                    // without a match.
                    Assert.True(left > TimeSpan.Zero && !_outputEnded, $"Expected a line with \"{text}\"; the app printed:\n{string.Join("\n", _lines)}");
                    // Wait releases the lock until Add signals or the remaining time runs out, and
                    // the search then resumes from _readUpTo.
                    Monitor.Wait(_lines, left);
                }
            }
        }

        public int WaitForExit()
        {
            Assert.True(_process.WaitForExit(30_000), $"The app did not end; it printed:\n{Output}");
            // The untimed WaitForExit follows the timed one so redirected output finishes draining
            // before ExitCode is read.
            _process.WaitForExit();
            return _process.ExitCode;
        }

        public static Settings ReadSettings(string home) => JsonConvert.DeserializeObject<Settings>(
            EncryptionUtilities.Decrypt(File.ReadAllText(SettingsPath(home))));

        public static void WriteSettings(string home, Settings settings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath(home)));
            File.WriteAllText(SettingsPath(home), EncryptionUtilities.Encrypt(JsonConvert.SerializeObject(settings)));
        }

        private static string SettingsPath(string home) => Path.Combine(home, ".config", "Teldarix", "Settings.dat");

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                // Kill(true) also ends any child processes the app started.
                _process.Kill(true);
            }
            _process.Dispose();
        }

        private void Add(string line, bool outputEnded)
        {
            lock (_lines)
            {
                if (line != null)
                {
                    _lines.Add(line);
                }
                _outputEnded |= outputEnded;
                Monitor.PulseAll(_lines);
            }
        }
    }
}
