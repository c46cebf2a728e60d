/*
 * Runs the test service as a python3 child process shared by every test in the "stub" collection,
 * and points TotalConfig at it. The constructor finds stubs/server.py by walking up from the test
 * binary folder, loads data.json so tests can read expected values, starts the server on a free
 * port and waits for its ready line. Output lines are collected for tests that check what was
 * reported. Parallel tests are disabled for the assembly because TotalConfig is global.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using sphDown;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sphDown.Tests
{
    /// <summary>
    /// Starts stubs/server.py with stubs/data.json on a free port and points TotalConfig at it.
    /// </summary>
    public class StubService : IDisposable
    {
        readonly Process process;
        readonly List<string> lines = new List<string>();
        public JObject Data { get; }
        public string Host { get; }

        public StubService()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one parent directory at a time until a stubs folder holding server.py is
            // found.
            while (!File.Exists(Path.Combine(dir, "stubs", "server.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            string data = Path.Combine(dir, "stubs", "data.json");
            Data = JObject.Parse(File.ReadAllText(data));
            int port = FreePort();
            Host = "http://127.0.0.1:" + port;
            // The data file and port are passed as arguments so the server and the tests share one
            // data set and one address.
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "server.py")}\" \"{data}\" {port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Output arrives on another thread, so the list is locked both here and in Lines; the
            // null that marks end of stream is skipped.
            process.OutputDataReceived += (s, e) => { lock (lines) { if (e.Data != null) lines.Add(e.Data); } };
            process.BeginOutputReadLine();
            // Blocks until the server announces it is listening, or fails after Pump's 20-second
            // limit.
            Ui.Pump(() => Lines.Any(l => l.StartsWith("stand-in service on")));
            Reset();
        }

        /// <summary>
        /// The first property under accounts gives the test account and under videos the wxid;
        /// Password is that account's value.
        /// </summary>
        public string Account => ((JProperty)Data["accounts"].First).Name;
        public string Password => (string)Data["accounts"][Account];
        public string Wxid => ((JProperty)Data["videos"].First).Name;

        /// <summary>
        /// Binding port 0 lets the OS choose a free loopback port, which is released and returned
        /// for the caller to bind.
        /// </summary>
        public static int FreePort()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        /// <summary>
        /// The main window logged in with the data's account and its WeChat id saved through 保存.
        /// </summary>
        public Form1 WithSavedWxid()
        {
            Form1 form = Ui.LoggedIn(Account, Password);
            Ui.Get<TextBox>(form, "txb_wxid").Text = Wxid;
            Ui.Get<Button>(form, "btn_savewxid").PerformClick();
            return form;
        }

        public string[] Lines
        {
            // Returns a copy so callers can enumerate while new lines keep arriving.
            get { lock (lines) { return lines.ToArray(); } }
        }

        /// <summary>
        /// What the program starts with: the stand-in's addresses, its own version, no login.
        /// </summary>
        public void Reset()
        {
            TotalConfig.mainHost = Host;
            TotalConfig.Reporturl = Host + "/r/ReportSph/";
            TotalConfig.thisversion = "5.2";
            TotalConfig.jwt = "";
        }

        public void Dispose()
        {
            // Ends the server process when the collection is done.
            process.Kill();
        }
    }

    /// <summary>
    /// Ties the "stub" collection to one shared StubService instance.
    /// </summary>
    [CollectionDefinition("stub")]
    public class StubCollection : ICollectionFixture<StubService>
    {
    }
}
