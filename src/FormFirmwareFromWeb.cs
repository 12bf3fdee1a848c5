/*
 * A modal dialog that downloads one package into memory and then closes itself. Showing the form
 * starts the transfer from the package's URL, progress events move the bar, and the completion
 * event either stores the bytes in downloadedFileImage or shows an error. The error property is
 * set true when the form is shown and cleared only when data arrives. After the dialog closes it
 * therefore reads true for a cancel, a missing network or a failed download. Callbacks may arrive
 * off the UI thread, so message boxes and closing go through Invoke.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using System.Media;

namespace DCDL
{
    public partial class FormFirmwareFromWeb : Form
    {
        /// <summary>
        /// The package whose URL is fetched, set once by the constructor.
        /// </summary>
        VersionManagerClass.StInstallationPackageInfo target;
        private DownLoad downloadData;

        /// <summary>
        /// Holds the downloaded bytes only after a successful transfer, and is reset to null
        /// whenever a download starts.
        /// </summary>
        public byte[] downloadedFileImage;
        public bool error
        {
            get;
            private set; // set is only for this class
        }

        private object LockObj;

        /// <summary>
        /// The DownLoad handlers are attached here, but nothing is requested until Shown, so the
        /// dialog is already visible when the transfer begins.
        /// </summary>
        public FormFirmwareFromWeb(VersionManagerClass.StInstallationPackageInfo _target, String formCaption)
        {
            InitializeComponent();
            Function.SetDefaultFont(this);

            this.Text = formCaption;
            lblTitle.Text = Settings.Msg.downloadingTheData;
            btnCancel.Text = Settings.Msg.cancel;

            LockObj = new object();

            target = _target;

            this.Shown += FormFirmwareFromWeb_Shown;
            this.FormClosing += FormFirmwareFromWeb_FormClosing;
            btnCancel.Click += btnCancel_Click;

            downloadData = new DownLoad();
            downloadData.DownloadDone += DownloadData_DownloadDone;
            downloadData.DownloadProgress += DownloadData_DownloadProgress;

            progressBar1.Value = 0;
        }

        private void FormFirmwareFromWeb_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void FormFirmwareFromWeb_Shown(object sender, EventArgs e)
        {
            error = true;
            StartDownload(target.GetCompleteFileLocation());
        }

        /// <summary>
        /// closeFlag is captured by the lambda, so the close decision survives the hop to the UI
        /// thread.
        /// </summary>
        private void ShowErrorMessage(String msg, bool closeFlag)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<String>(s => 
                {
                    MessageBox.Show(s, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (closeFlag == true)
                     {
                         this.Close();
                     }
                }), new object[] { msg });
                return;
            }

            MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (closeFlag == true)
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DownloadDone is detached first so that the cancelled transfer's null result does not
            // raise the cannot-download message on a form that is already closing.
            downloadData.DownloadDone -= DownloadData_DownloadDone;
            downloadData.StopIfBusy();
            this.Close();
        }

        private void DownloadData_DownloadProgress(int obj)
        {
            progressBar1.Value = obj; 
        }

        private void DownloadData_DownloadDone(byte[] obj)
        {
            // A null result means the transfer was cancelled or failed, and the dialog closes with
            // error still true.
            if (obj == null)
            {
                ShowErrorMessage(Settings.Msg.cannotDownloadTheData, true);
                return;
            }

            error = false;

            // The same assignment and close run either directly or through Invoke, depending on
            // which thread raised the event.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    downloadedFileImage = obj;
                    this.Close();
                }), null);

                return;
            }

            downloadedFileImage = obj;
            this.Close();
        }
        
        private void StartDownload(String url)
        {
            downloadedFileImage = null;

            if (NetworkInterface.GetIsNetworkAvailable() == false)
            {
                ShowErrorMessage(Settings.Msg.noInternetConnection, true);
                return;
            }

            try
            {
                // A true result here means the download could not even start.
                if (downloadData.StartDownloadingData_ToMemory(url))
                {
                    ShowErrorMessage(Settings.Msg.fileNotFound, true);
                }
            }
            catch (Exception _e)
            {
                ShowErrorMessage(Settings.Msg.fileNotFound, true);
            }
        }
    }
}
