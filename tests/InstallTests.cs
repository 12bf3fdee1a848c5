/*
 * End-to-end install tests that drive the main window against a StubServer. The constructor
 * removes the uninstall entry, the desktop shortcut and any installer left in the temp folder,
 * lays out install media with two versions of one manual, a non-pdf file and a second manual, then
 * points the settings at the server and at a fresh folderTop. Dispose undoes all of this.
 * InstallThroughMainWindow presses the buttons as a user would, so each test can check the message
 * boxes, the button text, the files and the registry afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DCDL.Tests
{
    public class InstallTests : IDisposable
    {
        const string InstallerKey = "DataConnection31";   // as the stand-in installer registers it
        // Under Mono the install media's \Instructions is /Instructions (README).
        const string Media = "/Instructions";

        readonly StubServer server = new StubServer();
        readonly string folder = TestSetup.NewFolder();
        readonly string installer = Path.Combine(Path.GetTempPath(), "DCSetup.exe");
        readonly string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "31.lnk");

        public InstallTests()
        {
            TestSetup.DeleteUninstallEntry(InstallerKey);
            Directory.CreateDirectory(Path.GetDirectoryName(shortcut));
            File.Delete(shortcut);
            File.Delete(installer);
            // Two versions of the S31 manual let the tests check that 1.3 is chosen over 1.2, and
            // notes.txt checks that only pdf files are picked up.
            foreach (string name in new[] { "SPLICER/S31_ENG_1.2.pdf", "SPLICER/S31_ENG_1.3.pdf", "SPLICER/notes.txt", "DCINST/DC_ENG_2.1.pdf" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Media, name)));
                File.WriteAllText(Path.Combine(Media, name), name);
            }
            TestSetup.UseServer(server.RootUrl);
            Settings.Item.folderTop = folder;
        }

        public void Dispose()
        {
            server.Dispose();
            TestSetup.DeleteUninstallEntry(InstallerKey);
            Directory.Delete(Media, true);
            Directory.Delete(folder, true);
            File.Delete(shortcut);
        }

        /// <summary>Shows the main window, presses Install once it is enabled, answers the licence, and closes the window afterwards.</summary>
        static List<string> InstallThroughMainWindow(FormFirmwareUpdate main, bool accept, List<Type> formsSeen)
        {
            bool pressed = false;
            // The callback runs for every form that appears; the list it returns holds the message
            // box texts, which the tests compare afterwards.
            List<string> boxes = TestSetup.WatchForms(main, form =>
            {
                formsSeen.Add(form.GetType());
                FormLicenseAgreement license = form as FormLicenseAgreement;
                if (license != null)
                    (accept ? license.btnAccept : license.btnDecline).PerformClick();
                else if (form == main && !pressed && main.btnInstall.Enabled)
                {
                    pressed = true;
                    // Posted, so that the dialogs that follow run outside this tick.
                    main.BeginInvoke(new Action(() => { main.btnInstall.PerformClick(); main.Close(); }));
                }
            });
            // This blocks until the posted action has run the install chain and closed the window.
            main.ShowDialog();
            return boxes;
        }

        [Fact]
        public void InstallRunsTheDownloadedInstallerAndInstallsTheManuals()
        {
            List<Type> formsSeen = new List<Type>();
            using (FormFirmwareUpdate main = new FormFirmwareUpdate())
            {
                List<string> boxes = InstallThroughMainWindow(main, true, formsSeen);
                // Exactly one box, the success message, means no step reported a failure.
                Assert.Equal(new[] { Settings.Msg.installationFinished }, boxes);
                Assert.Equal(Settings.Msg.buttonTitleC_Uninstall, main.btnInstall.Text);
            }

            Assert.True(File.Exists(installer));
            Assert.True(TestSetup.HasUninstallEntry(InstallerKey));
            // The newer manual is the one copied into folderTop's Instructions folder.
            Assert.Equal("SPLICER/S31_ENG_1.3.pdf", File.ReadAllText(Path.Combine(folder, "Instructions/SPLICER/S31_ENG_1.3.pdf")));
            Assert.Equal("DCINST/DC_ENG_2.1.pdf", File.ReadAllText(Path.Combine(folder, "Instructions/DCINST/DC_ENG_2.1.pdf")));
            // The expected target path is built with backslashes, the separator the shortcut is
            // written with.
            string target = folder + "\\Instructions\\SPLICER\\S31_ENG_1.3.pdf";
            Assert.Equal(new[] { "TargetPath=" + target, "IconLocation=" + target + ",0" }, File.ReadAllLines(shortcut));
        }

        [Fact]
        public void DecliningTheLicenceStopsBeforeTheDownload()
        {
            List<Type> formsSeen = new List<Type>();
            using (FormFirmwareUpdate main = new FormFirmwareUpdate())
            {
                // After a decline no message box appears and the button still reads Install.
                Assert.Empty(InstallThroughMainWindow(main, false, formsSeen));
                Assert.Equal(Settings.Msg.buttonTitleC_Install, main.btnInstall.Text);
            }

            // Seeing the licence form proves Install was really pressed, so the missing installer
            // is due to the decline.
            Assert.Contains(typeof(FormLicenseAgreement), formsSeen);
            Assert.False(File.Exists(installer));
            Assert.False(TestSetup.HasUninstallEntry(InstallerKey));
        }

        [Fact]
        public void ManualFileRules()
        {
            Manual.FileInfoT info = new Manual.FileInfoT();
            // Among the matching files the highest version, 1.3, wins, and the name is split at
            // underscores into model, language and version.
            info.SetFileData(Media + "/SPLICER", "*.pdf");
            Assert.Equal("S31_ENG_1.3.pdf", info.fileName);
            Assert.Equal(new[] { "S31", "ENG", "1.3" }, new[] { info.modelName, info.language, info.version });

            // A pattern that matches no file throws a plain Exception.
            Assert.Throws<Exception>(() => info.SetFileData(Media + "/SPLICER", "*.doc"));

            // An existing destination manual stays as it is.
            Manual.FileInfoT destination = new Manual.FileInfoT();
            destination.SetFileData(folder, "S31_ENG_1.3.pdf");
            File.WriteAllText(destination.pathName, "kept");
            // CreateFolderAndCopyFile leaves a destination that already exists untouched.
            destination.CreateFolderAndCopyFile(info, null);
            Assert.Equal("kept", File.ReadAllText(destination.pathName));
        }
    }
}
