/*
 * Shows which of two components are installed, lets the user remove them, and then refreshes the
 * shared installed-application information. The constructor builds the controls and wires both
 * buttons. Run copies the two uninstall registry keys from WebFiles.Version into fields, fills the
 * labels and checkboxes from them, and blocks in ShowDialog. The click handler reads those same
 * fields, so Run must be called before the dialog is used. For an MSI-based install, the shown
 * version comes from the DataConnection executable, which is found by walking the product's
 * components.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DCDL
{
    public partial class FormUninstallation : Form
    {

        //================================
        //=== Private Field Definition ===
        //================================
        Microsoft.Win32.RegistryKey dataConnectionUninstallAppKey;
        /// <summary>
        /// Both keys stay null until Run copies them. A null key selects the "not installed" branch
        /// for that component.
        /// </summary>
        Microsoft.Win32.RegistryKey usbDriverUninstallAppKey;

        //=============================
        //=== Constructor of Method ===
        //=============================
        public FormUninstallation()
        {
            InitializeComponent();

            btnUninstall.Click += new System.EventHandler(btnUninstall_Click);
            btnExit.Click      += new System.EventHandler(btnExit_Click);
        }


        //================================
        //=== Event Handler of Botton  ===
        //================================
        //--- Exitボタンクリック時
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }


        //--- Uninstallationボタンクリック時
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // Disabling the whole form keeps further clicks from starting a second uninstall while
            // the calls below run on the UI thread.
            this.Enabled = false;

            // The Data Connection key is passed whatever its checkbox shows, and the shown code
            // never enables that box. The USB driver is removed only when its box is ticked.
            Function.Uninstall(dataConnectionUninstallAppKey);
            if (cbxUsbDriver.Checked)
            {
                Function.Uninstall(usbDriverUninstallAppKey);
            }

            MessageBox.Show(Settings.Msg.uninstallationFinished);

            this.Enabled = true;

            Close();
        }


        //--- インストール先パスの取得
        private string GetComponentPathFromComponentCode(string key)
        {
            // Finds the product that owns the component and then asks for that component's path. A
            // nonzero status from the first call yields null.
            StringBuilder ProductCode = new StringBuilder(64);
            uint Result = WinApi.MsiGetProductCode(key, ProductCode);
            if (Result != 0)
            {
                return null;
            }
            // PathLength goes in as the buffer capacity and, being passed by ref, comes back as
            // the length written; the Substring trims to that length. A non-positive result yields
            // an empty string, and both null and empty make Run's File.Exists check skip that
            // component.
            UInt32 PathLength = 16384;
            var PathBuffer = new StringBuilder((int)PathLength);

            if (WinApi.MsiGetComponentPath(ProductCode.ToString(), key, PathBuffer, ref PathLength) > 0)
            {
                return PathBuffer.ToString().Substring(0, (int)PathLength);
            }

            return "";
        }



        //--- Runメソッド
        public void Run()
        {
            //---インストール済みのアプリケーション情報取得
            dataConnectionUninstallAppKey = WebFiles.Version.dcInstaller.uninstallAppKey;
            // These keys are read once here, and the click handler relies on them rather than
            // rereading the registry.
            usbDriverUninstallAppKey = WebFiles.Version.usbInstaller.uninstallAppKey;

            //---フォント設定
            Function.SetDefaultFont(this);

            //---文字列設定
            lblTitle.Text = Settings.Msg.uninstallation;
            lblUsbDriver.Text = Settings.Msg.usbDriver;
            lblDataConnection.Text = Settings.Msg.dataConnection;
            btnUninstall.Text = Settings.Msg.btnUninstall;
            btnExit.Text = Settings.Msg.btnExit;



            //---Data ConnectionのインストールステータスとバージョンをGUIに反映
            if (dataConnectionUninstallAppKey != null)
            {
                //チェックボックスにチェックを付ける
                cbxDataConnection.Checked = true;
                cbxDataConnection.Enabled = false;

                //ステータスにインストールと、バージョン表示
                lblInstalledDC.Text = Settings.Msg.installed;
                // For MSI installs this registry DisplayVersion is replaced below by the
                // executable's product version.
                lblVersionDataConnection.Text = "ver." + dataConnectionUninstallAppKey.GetValue("DisplayVersion").ToString();

                string uninstallString = (string)dataConnectionUninstallAppKey.GetValue("UninstallString");
                if (uninstallString.ToLower().IndexOf("msiexec.exe /i") >= 0)
                {
                    //--- インストール先パスの取得
                    string InstalledPath = null;
                    // Takes everything from the first brace to the end, so "MsiExec.exe /I{GUID}"
                    // yields "{GUID}". That string is then compared exactly, case included, with
                    // each component's owning product.
                    string ProductCode = uninstallString.Substring(uninstallString.IndexOf("{"));
                    // The folder is that of the product's component whose key file sits beside DataConnection*.exe.
                    StringBuilder ComponentCode = new StringBuilder(64);
                    StringBuilder ComponentProduct = new StringBuilder(64);
                    // Components are enumerated by index while the call returns 0, and the loop
                    // stops once a folder is found, so the first matching component wins.
                    for (uint i = 0; InstalledPath == null && WinApi.MsiEnumComponents(i, ComponentCode) == 0; i++)
                    {
                        if (WinApi.MsiGetProductCode(ComponentCode.ToString(), ComponentProduct) == 0 && ComponentProduct.ToString() == ProductCode)
                        {
                            string ComponentPath = GetComponentPathFromComponentCode(ComponentCode.ToString());
                            if (File.Exists(ComponentPath) && Directory.GetFiles(Path.GetDirectoryName(ComponentPath), "DataConnection*.exe").Length > 0)
                            {
                                InstalledPath = Path.GetDirectoryName(ComponentPath);
                            }
                        }
                    }

                    //--- インストール先の実行ファイルからバージョンを取得
                    string[] dataconnectionfilepath = System.IO.Directory.GetFiles(InstalledPath, "DataConnection*.exe");
                    FileVersionInfo myFileVersionInfoData = FileVersionInfo.GetVersionInfo(dataconnectionfilepath[0]);
                    lblVersionDataConnection.Text = "ver." + myFileVersionInfoData.ProductVersion;
                }
            }
            else
            {
                //チェックボックスのチェックを外す
                cbxDataConnection.Checked = false;
                cbxDataConnection.Enabled = false;

                //ステータスに未インストールと、バージョンを表示しない
                lblInstalledDC.Text = Settings.Msg.notInstalled;
                lblVersionDataConnection.Text = "";
            }



            //---USB driverのインストールステータスをGUIに反映
            if (usbDriverUninstallAppKey != null)
            {
                //チェックボックスにチェックを付ける
                cbxUsbDriver.Checked = true;
                // The USB driver box stays editable so the user can choose to keep the driver.
                cbxUsbDriver.Enabled = true;

                //ステータスにインストールと、バージョン表示
                lblInstalledUsbDriver.Text = Settings.Msg.installed;
                lblVersionUsbDriver.Text = "ver." + usbDriverUninstallAppKey.GetValue("DisplayVersion").ToString();
            }
            else
            {
                //チェックボックスのチェックを外す
                cbxUsbDriver.Checked = false;
                cbxUsbDriver.Enabled = false;

                //ステータスに未インストールと、バージョンを表示しない
                lblInstalledUsbDriver.Text = Settings.Msg.notInstalled;
                lblVersionUsbDriver.Text = "";
            }



            //---製品名称の表示
            lblFor.Text = Settings.Item.targetModelName;


            //---FormUninstallation画面開く
            ShowDialog();

            // Versionクラスのメンバを最新化
            WebFiles.Version.UpdateInformationOfInstalledApps();
        }

    }
}
