using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The program keeps its settings in statics, and the forms share one display.
[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

namespace DCDL.Tests
{
    /// <summary>stubs/web served by python3's http.server on a free port of 127.0.0.1.</summary>
    sealed class StubServer : IDisposable
    {
        readonly Process server;
        public readonly string RootUrl;

        public StubServer()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = Process.Start(new ProcessStartInfo("python3", "-m http.server " + port + " --bind 127.0.0.1 -d \"" + Path.Combine(TestSetup.Top, "stubs/web") + "\"") { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Read its request log away, so that a full pipe never stops the server.
            server.BeginErrorReadLine();
            server.BeginOutputReadLine();
            RootUrl = "http://127.0.0.1:" + port + "/dev/splicers";
            for (DateTime end = DateTime.Now.AddSeconds(10); ; System.Threading.Thread.Sleep(100))
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { if (DateTime.Now > end) throw; }
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }

    static class TestSetup
    {
        /// <summary>Loads Properties.txt and the messages of the language, as the main window does.</summary>
        public static void LoadSettings(string language)
        {
            Settings.Item.LoadIfNotLoaded();
            Settings.Item.language = language;
            Settings.Msg.Load(language);
        }

        /// <summary>The repository's top folder, four levels above the test exe.</summary>
        public static readonly string Top = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        /// <summary>A new empty folder under the temp folder.</summary>
        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DCDL.Tests." + Guid.NewGuid().ToString("N"))).FullName;
        }

        const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// Whether the uninstall entry is there. Mono keeps the keys that a process opened, also after
        /// another process (an uninstaller) removed them; only the list of subkeys is read anew.
        /// </summary>
        public static bool HasUninstallEntry(string key)
        {
            using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(Uninstall))
                return uninstall != null && uninstall.GetSubKeyNames().Any(name => string.Equals(name, key, StringComparison.OrdinalIgnoreCase));
        }

        public static void DeleteUninstallEntry(string key)
        {
            if (HasUninstallEntry(key)) Registry.LocalMachine.DeleteSubKeyTree(Uninstall + "\\" + key);
        }

        /// <summary>Points the settings at the web storage stand-in, served as the README's start does.</summary>
        public static void UseServer(string rootUrl)
        {
            LoadSettings("ENG");
            Settings.Item.targetModelName = "31";
            Settings.Item.rootUrl = rootUrl;
            Settings.Item.locationVersionInfo = "/DataConnection/VersionInformation.xml";
        }

        /// <summary>
        /// Until the watched form closes, hands each open form to onForm every 100 ms; message boxes
        /// are closed instead, and the returned list gets their texts.
        /// </summary>
        public static List<string> WatchForms(Form watched, Action<Form> onForm = null)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name != "MessageBoxForm")
                    {
                        if (onForm != null && form.Visible) onForm(form);
                        continue;
                    }
                    texts.Add((string)form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form));
                    form.Close();
                }
            };
            watched.FormClosed += (s, e) => timer.Dispose();
            timer.Start();
            return texts;
        }

        /// <summary>Presses a button of the next form that is shown, so that ShowDialog returns.</summary>
        public static void PressOnShown(Form form, Button button)
        {
            form.Shown += (s, e) => button.PerformClick();
        }
    }
}
