/*
 * Tests of the uninstall screen and of the uninstall helpers, using entries written under the
 * machine-wide Uninstall registry key. Each test starts with English settings and the install
 * name, clears any entries left by an earlier run by calling Dispose, and recreates its folder.
 * RunScreen opens the uninstall screen as the main window does, runs checks once it is shown, then
 * presses a button. Other tests call Function.Uninstall with small shell scripts put on PATH that
 * log their own name and arguments, and query GetUninstallAppKey and GetUninstallAppKey2 with
 * exact, partial and version-limited searches.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DCDL.Tests
{
    public class UninstallTests : IDisposable
    {
        const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        const string DcKey = "DataConnection31";   // as the stand-in installer registers it
        /// <summary>
        /// A fixed product code for an entry registered the Windows Installer way.
        /// </summary>
        const string MsiProduct = "{6F1C2A0E-3B1D-4C8E-9A51-0D2B7E4F9C31}";
        // The msiexec stand-in removes it in another process, which Mono's cache of this one would not see: a new one each time.
        readonly string UsbProduct = "{" + Guid.NewGuid().ToString().ToUpper() + "}";

        readonly string folder = TestSetup.NewFolder();

        public UninstallTests()
        {
            TestSetup.LoadSettings("ENG");
            Settings.Item.dataConnectionInstallName = Constant.DATACONNECTION_DISPLAYNAME;
            // Leftover entries from an earlier, failed run are removed first; the folder is then
            // created again because Dispose deletes it.
            Dispose();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            foreach (string key in new[] { DcKey, MsiProduct, UsbProduct, "DCDL.Tests.Other" })
                TestSetup.DeleteUninstallEntry(key);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        static void AddEntry(string key, string displayName, string version, string uninstallString)
        {
            // CreateSubKey opens the key if it already exists, so a repeated call only overwrites
            // the three values.
            using (RegistryKey entry = Registry.LocalMachine.CreateSubKey(Uninstall + key))
            {
                entry.SetValue("DisplayName", displayName);
                entry.SetValue("DisplayVersion", version);
                entry.SetValue("UninstallString", uninstallString);
            }
        }

        static void InstallDataConnection()
        {
            // Running the installer from the stubs tree registers the DcKey entry.
            Process.Start(Path.Combine(TestSetup.Top, "stubs/web/dev/splicers/DataConnection/31/DCSetup.exe")).WaitForExit();
        }

        void AddUsbDriver()
        {
            // The MsiExec /I form of the uninstall string is what Function.Uninstall turns into /X
            // with /qb, as the parsing test below expects.
            AddEntry(UsbProduct, "SelnodorUsbDv 64", "1.12", "MsiExec.exe /I" + UsbProduct);
        }

        /// <summary>Opens the screen as the main window does, and hands it to onShown before its button is pressed.</summary>
        static void RunScreen(Action<FormUninstallation> onShown, Func<FormUninstallation, Button> button)
        {
            WebFiles.Init();
            // Re-reading the installed apps fills in dcInstaller from the registry, as the main
            // window would have done before opening the screen.
            WebFiles.Version.UpdateInformationOfInstalledApps();
            using (FormUninstallation form = new FormUninstallation())
            {
                // The checks run inside Shown, before the button press closes or acts on the
                // screen, so Run returns once the press is done.
                form.Shown += (s, e) => { onShown(form); button(form).PerformClick(); };
                TestSetup.WatchForms(form);
                form.Run();
            }
        }

        static CheckBox UsbBox(Form form)
        {
            // Find searches nested controls as well, since the check box need not sit directly on
            // the form.
            return (CheckBox)form.Controls.Find("cbxUsbDriver", true)[0];
        }

        [Fact]
        public void ScreenShowsBothEntriesOrNone()
        {
            InstallDataConnection();
            AddUsbDriver();
            RunScreen(form =>
            {
                Assert.Equal(new[] { "Installed", "ver.2.1.0", "Installed", "ver.1.12" },
                    new[] { form.lblInstalledDC.Text, form.lblVersionDataConnection.Text, form.lblInstalledUsbDriver.Text, form.lblVersionUsbDriver.Text });
                // When a USB driver entry exists, its box is enabled and ticked by default.
                Assert.True(UsbBox(form).Enabled && UsbBox(form).Checked);
            }, form => form.btnExit);

            // Removing both entries shows the empty state: no versions, and a USB box that cannot
            // be ticked.
            Dispose();
            RunScreen(form =>
            {
                Assert.Equal(new[] { "Not installed", "", "Not installed", "" },
                    new[] { form.lblInstalledDC.Text, form.lblVersionDataConnection.Text, form.lblInstalledUsbDriver.Text, form.lblVersionUsbDriver.Text });
                Assert.False(UsbBox(form).Enabled);
            }, form => form.btnExit);
        }

        [Fact]
        public void ScreenShowsTheVersionOfTheExeThatWindowsInstallerFinds()
        {
            AddEntry(MsiProduct, Constant.DATACONNECTION_DISPLAYNAME, "0.9", "MsiExec.exe /I" + MsiProduct);
            // A copy of the program's own exe gives the lookup a file with a real product version.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DCDL.exe"), Path.Combine(folder, "DataConnection.exe"));
            // A component of another product, then the product's own one whose key file is the exe.
            File.WriteAllText(Path.Combine(folder, "components.txt"), "{00000000-0000-0000-0000-000000000001} {00000000-0000-0000-0000-000000000002} " + folder + "/components.txt\n"
                + "{00000000-0000-0000-0000-000000000003} " + MsiProduct + " " + folder + "/DataConnection.exe\n");
            // Cleared in finally so the variable does not leak into later tests.
            Environment.SetEnvironmentVariable("DCDL_MSI_COMPONENTS", Path.Combine(folder, "components.txt"));
            try
            {
                // The label is expected to show the exe's product version, not the 0.9 written in
                // the registry.
                RunScreen(form => Assert.Equal("ver." + FileVersionInfo.GetVersionInfo(Path.Combine(folder, "DataConnection.exe")).ProductVersion, form.lblVersionDataConnection.Text),
                    form => form.btnExit);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DCDL_MSI_COMPONENTS", null);
            }
        }

        [Fact]
        public void UninstallRunsTheUninstallStringsAndLeavesAnUntickedDriver()
        {
            InstallDataConnection();
            AddUsbDriver();
            // With the USB box unticked, only Data Connection is removed and its uninstall key is
            // cleared.
            RunScreen(form => UsbBox(form).Checked = false, form => form.btnUninstall);
            Assert.False(TestSetup.HasUninstallEntry(DcKey));
            Assert.True(TestSetup.HasUninstallEntry(UsbProduct));
            Assert.Null(WebFiles.Version.dcInstaller.uninstallAppKey);

            // The box is ticked again by default, so this run removes the USB driver.
            RunScreen(form => { }, form => form.btnUninstall);
            Assert.False(TestSetup.HasUninstallEntry(UsbProduct));
        }

        [Fact]
        public void UninstallStringParsing()
        {
            // Recorders named as Function.Uninstall cuts the names: a plain name keeps the space before its switches.
            string log = Path.Combine(folder, "log");
            string path = Environment.GetEnvironmentVariable("PATH");
            foreach (string name in new[] { "quoted rec", "plain ", "MsiExecRec " })
            {
                // Each script appends its own name, a bar and its arguments to the log, so the
                // test can see how the command line was split.
                File.WriteAllText(Path.Combine(folder, name), "#!/bin/sh\necho \"$(basename \"$0\")|$*\" >> '" + log + "'\n");
                Process.Start(new ProcessStartInfo("chmod", "+x \"" + Path.Combine(folder, name) + "\"") { UseShellExecute = false }).WaitForExit();
            }
            // The folder goes first on PATH so the unquoted names resolve to these scripts.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                Function.Uninstall("\"" + folder + "/quoted rec\" /uninstall /S");
                Function.Uninstall("\"" + folder + "/quoted rec\"");
                Function.Uninstall("plain /S /v");
                Function.Uninstall("MsiExecRec /I" + MsiProduct);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // A quoted path keeps its spaces and passes the rest as arguments; for a name starting
            // with MsiExec, /I becomes /X and /qb is appended.
            Assert.Equal(new[] { "quoted rec|/uninstall /S", "quoted rec|", "plain |/S /v", "MsiExecRec |/X" + MsiProduct + " /qb" }, File.ReadAllLines(log));
        }

        [Fact]
        public void UninstallKeyLookups()
        {
            AddEntry("DCDL.Tests.Other", "Data Connection For 31 Series Tools", "10.0", "none");
            AddEntry(MsiProduct, Constant.DATACONNECTION_DISPLAYNAME, "2.1.0", "none");

            // With exact matching, only the entry whose display name equals the install name is
            // returned.
            Assert.Equal("2.1.0", Function.GetUninstallAppKey(Constant.DATACONNECTION_DISPLAYNAME, true).GetValue("DisplayVersion"));
            // A name that is only the start of a display name does not match exactly.
            Assert.Null(Function.GetUninstallAppKey("Data Connection For 31", true));
            // Without exact matching, a part of the display name is enough.
            Assert.NotNull(Function.GetUninstallAppKey("Connection For 31 Series Tools", false));

            // Versions compare as numbers: "10.0" is not below "9.0" but below "10.1".
            Assert.Equal("10.0", Function.GetUninstallAppKey2("Data Connection", "Tools", "9.0").GetValue("DisplayVersion"));
            Assert.Null(Function.GetUninstallAppKey2("Data Connection", "Tools", "10.1"));
            // No display name contains both Data Connection and 41, so nothing is found.
            Assert.Null(Function.GetUninstallAppKey2("Data Connection", "41", "0"));
        }
    }
}
