/*
 * Main window that offers to install the application or, once an uninstall key for it is known, to
 * uninstall it. Load prepares settings, messages, shared state and the web files, subscribes to
 * version information and sets every text; Shown then asks for update information, which comes
 * back through Version_InformationReceived to update the status line and the Install button. The
 * Install button either opens the uninstall screen or runs the install chain: licence, download,
 * write the installer to the temp folder, run it, install the manuals, then re-read the installed
 * apps. Closing stops a version request that is still busy.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DCDL
{
    public partial class FormFirmwareUpdate : Form
    {

        //=============================
        //=== Constructor of Method ===
        //=============================
        public FormFirmwareUpdate()
        {
            InitializeComponent();

            this.Load        += new System.EventHandler(FormFirmwareUpdate_Load);
            this.Shown       += new System.EventHandler(FormFirmwareUpdate_Shown);
            this.FormClosing += new FormClosingEventHandler(FormFirmwareUpdate_FormClosing);
            btnInstall.Click += new System.EventHandler(btnInstall_Click);
            btnExit.Click    += new System.EventHandler(btnExit_Click);
        }


        //================================
        //=== Event Handler of Form    ===
        //================================
        private void FormFirmwareUpdate_Load(object sender, EventArgs e)
        {
            Settings.Item.LoadIfNotLoaded();
            Settings.Msg.Load(Settings.Item.language);
            cShared.Init(this);
            WebFiles.Init();
            // Subscribed here in Load, which always runs before Shown starts the request, so the
            // first result cannot arrive before a handler is attached.
            WebFiles.Version.InformationReceived += Version_InformationReceived;
            Function.SetDefaultFont(this);

            //---文字列設定
            this.Text = Settings.Item.titleOfApplication;
            lblTitle.Text = Settings.Msg.dataConnection;
            lblFor.Text = Settings.Msg.forModelNameHead + Settings.Item.targetModelName + Settings.Msg.forModelNameTail;
            btnExit.Text = Settings.Msg.btnExit;
            lblStatus.Text = Settings.Msg.welcome;
            // The button starts disabled in the designer and is only enabled here once something
            // is known.
            RefreshInstallButton();
        }

        private void FormFirmwareUpdate_Shown(object sender, EventArgs e)
        {
            // Started on Shown rather than Load so the window is already visible while the
            // information is fetched.
            WebFiles.Version.GetUpdateInformation();
        }

        private void FormFirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            WebFiles.Version.StopIfBusy();
        }

        //--- 受信した情報をステータスに表示
        private void Version_InformationReceived(VersionManagerClass.StInstallationPackageInfo info, String msg)
        {
            // The event can be raised off the UI thread; BeginInvoke queues the same call on the
            // UI thread without blocking the raiser, and the early return keeps the labels from
            // being touched from the wrong thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<VersionManagerClass.StInstallationPackageInfo, String>(Version_InformationReceived), info, msg);
                return;
            }
            lblStatus.Text = msg;
            RefreshInstallButton();
        }

        //--- Installボタンの表示と有効状態
        private void RefreshInstallButton()
        {
            bool installed = (WebFiles.Version.dcInstaller.uninstallAppKey != null);
            btnInstall.Text = installed ? Settings.Msg.buttonTitleC_Uninstall : Settings.Msg.buttonTitleC_Install;
            // Enabled when the app is installed, so it can be removed, or once the installer
            // information has been checked, so it can be downloaded; before either it stays
            // disabled.
            btnInstall.Enabled = installed || WebFiles.Version.dcInstaller.isChecked;
        }


        //================================
        //=== Event Handler of Botton  ===
        //================================
        //--- Exitボタンクリック時
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        //--- Install/Uninstallボタンクリック時
        private void btnInstall_Click(object sender, EventArgs e)
        {
            if (WebFiles.Version.dcInstaller.uninstallAppKey != null)
            {
                using (FormUninstallation uninstallation = new FormUninstallation()) uninstallation.Run();
            }
            else
            {
                Install();
            }
            // Refreshed after both branches, because either one can change whether an uninstall
            // key exists.
            RefreshInstallButton();
        }

        //--- Data Connectionのインストール
        private void Install()
        {
            using (FormLicenseAgreement license = new FormLicenseAgreement())
            {
                license.Run();
                // A declined or closed licence returns here, before anything is downloaded.
                if (license.DialogResult != DialogResult.OK) return;
            }

            VersionManagerClass.StInstallationPackageInfo dcInstaller = WebFiles.Version.dcInstaller;
            byte[] installerImage;
            using (FormFirmwareFromWeb download = new FormFirmwareFromWeb(dcInstaller, Settings.Msg.dataConnection))
            {
                download.ShowDialog();
                // The dialog has shown why it failed, and a cancel needs no message.
                if (download.error) return;
                installerImage = download.downloadedFileImage;
            }

            // The file is named after the package and written to the temp folder, replacing any
            // earlier copy of the same name.
            string installerPath = Path.Combine(Path.GetTempPath(), dcInstaller.fileName);
            File.WriteAllBytes(installerPath, installerImage);
            // A true result from RunProcess is treated as a failure and stops before the manuals
            // are installed.
            if (Function.RunProcess(installerPath, Path.GetTempPath(), null, true))
            {
                MessageBox.Show(Settings.Msg.failedToDownloadSoftware);
                return;
            }

            Manual.Install(Settings.Item.targetModelName);
            // Re-reading the installed apps sets the uninstall key, so the refresh in
            // btnInstall_Click turns the button into Uninstall.
            WebFiles.Version.UpdateInformationOfInstalledApps();
            MessageBox.Show(Settings.Msg.installationFinished);
        }
    }
}
