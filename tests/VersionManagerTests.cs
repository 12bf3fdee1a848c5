/*
 * Tests the update check and the firmware download form against a local stub web server, which
 * each test instance owns and disposes. Each case first points the settings at that server through
 * TestSetup.UseServer, then changes single settings to provoke a failure. The update check reports
 * through the InformationReceived event, possibly from another thread, so the Check helper
 * collects messages under a monitor until the expected count arrives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DCDL.Tests
{
    public class VersionManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so every test gets its own server, and
        /// Dispose shuts it down afterwards.
        /// </summary>
        readonly StubServer server = new StubServer();

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>Runs the update check and returns its messages once the last awaited one arrived.</summary>
        static List<string> Check(VersionManagerClass version, int count)
        {
            List<string> messages = new List<string>();
            // The handler adds each message and pulses under the same lock the waiting loop holds,
            // so no message is lost between the count check and the wait.
            version.InformationReceived += (info, msg) =>
            {
                lock (messages) { messages.Add(msg); Monitor.Pulse(messages); }
            };
            // The lock is taken before the check starts, so a message raised at once waits until
            // Monitor.Wait releases the lock.
            lock (messages)
            {
                version.GetUpdateInformation();
                // Each wait may last up to 20 seconds, and the loop re-checks the count after
                // every pulse; a timeout fails the test and shows the messages received so far.
                while (messages.Count < count)
                    Assert.True(Monitor.Wait(messages, 20000), "no answer: " + string.Join(" | ", messages));
            }
            return messages;
        }

        [Fact]
        public void PicksThePackageOfEachKind()
        {
            TestSetup.UseServer(server.RootUrl);
            VersionManagerClass version = new VersionManagerClass();

            // Three messages are expected, one for each package kind: utility, installer and USB
            // driver.
            List<string> messages = Check(version, 3);

            Assert.All(messages, m => Assert.Equal(Settings.Msg.internetConnectionConfirmed, m));
            Assert.Equal("SplicerUtility.msi", version.utility.fileName);
            // The served file starts with a byte order mark.
            Assert.Equal("31シリーズ用セットアップユーティリティ", version.utility.notice);
            // The expected directory depends on the .NET version installed on the test machine.
            Assert.Equal("/Utility/" + (InstallationManager.IsDotNetVersion4x() ? "DotNet4x/" : "DotNet35/"), version.utility.directory);
            Assert.Equal("2.1.0", version.dcInstaller.version);
            // The full location joins the server root, the package directory and the file name.
            Assert.Equal(server.RootUrl + "/DataConnection/31/DCSetup.exe", version.dcInstaller.GetCompleteFileLocation());
            Assert.Equal("UsbDriver64.msi", version.usbInstaller.fileName);
            Assert.True(version.utility.isChecked && version.dcInstaller.isChecked && version.usbInstaller.isChecked);
        }

        [Fact]
        public void ReportsWhatGoesWrong()
        {
            // Nothing for this model: the USB driver (any model) is found, then nothing else.
            TestSetup.UseServer(server.RootUrl);
            Settings.Item.targetModelName = "99";
            // Only the second of the two messages carries the error.
            Assert.Equal("Information not available", Check(new VersionManagerClass(), 2)[1]);

            // The storage holds no VersionInformation.xml there.
            TestSetup.UseServer(server.RootUrl);
            Settings.Item.locationVersionInfo = "/Missing/VersionInformation.xml";
            // A missing file yields exactly one message, and no further package is reported.
            Assert.Equal(new[] { Settings.Msg.cannotDownloadTheData }, Check(new VersionManagerClass(), 1));

            // No server answers.
            TestSetup.UseServer("http://127.0.0.1:1/dev/splicers");
            Assert.Equal(new[] { Settings.Msg.cannotDownloadTheData }, Check(new VersionManagerClass(), 1));

            // The file is not XML.
            TestSetup.UseServer(server.RootUrl);
            Settings.Item.locationVersionInfo = "/UsbDriver/UsbDriver64.msi";
            Assert.Equal(new[] { "Failed to receive information from the site" }, Check(new VersionManagerClass(), 1));
        }

        [Fact]
        public void WithoutListenerAMessageDoesNotThrow()
        {
            TestSetup.UseServer(server.RootUrl);
            VersionManagerClass version = new VersionManagerClass();
            // The download's end, as DownLoad reports a failed one.
            typeof(VersionManagerClass).GetMethod("DownloadXml_DownloadDone", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(version, new object[] { null });
            // The installer stays unchecked, because no package was parsed from the null result.
            Assert.False(version.dcInstaller.isChecked);
        }

        /// <summary>
        /// ParseXML returns true when it refuses an element: here when either the date attribute or
        /// the version element is missing.
        /// </summary>
        [Theory]
        [InlineData("<Update xmlns='elnozo' date='2026-07-01'><version>2.1.0</version></Update>", false)]
        [InlineData("<Update xmlns='elnozo'><version>2.1.0</version></Update>", true)]
        [InlineData("<Update xmlns='elnozo' date='2026-07-01'><file-name>a.exe</file-name></Update>", true)]
        public void PerseXmlNeedsDateAndVersion(string xml, bool refused)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("mk", "elnozo");
            Assert.Equal(refused, new VersionManagerClass.StInstallationPackageInfo().ParseXML(doc.DocumentElement, ns));
        }

        [Fact]
        public void DownloadFormReturnsTheServedFile()
        {
            TestSetup.UseServer(server.RootUrl);
            VersionManagerClass.StInstallationPackageInfo package = new VersionManagerClass.StInstallationPackageInfo { directory = "/UsbDriver", fileName = "UsbDriver64.msi" };
            using (FormFirmwareFromWeb form = new FormFirmwareFromWeb(package, "Download"))
            {
                // ShowDialog blocks until the form closes, so error and downloadedFileImage are
                // read only after the download ends.
                form.ShowDialog();
                Assert.False(form.error);
                Assert.Equal(File.ReadAllBytes(Path.Combine(TestSetup.Top, "stubs/web/dev/splicers/UsbDriver/UsbDriver64.msi")), form.downloadedFileImage);
            }

            package.fileName = "Missing.msi";
            List<string> boxes;
            using (FormFirmwareFromWeb form = new FormFirmwareFromWeb(package, "Download"))
            {
                boxes = TestSetup.WatchForms(form);
                form.ShowDialog();
                Assert.True(form.error);
            }
            // The watched message boxes are compared after the form is disposed, expecting exactly
            // the single download error text.
            Assert.Equal(new[] { Settings.Msg.cannotDownloadTheData }, boxes);
        }
    }
}
