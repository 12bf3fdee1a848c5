/*
 * Wraps one WebClient so callers can start an asynchronous download, to memory or to a file, and
 * learn the outcome through two events. DownloadProgress carries the percentage. DownloadDone
 * carries the bytes, or null when the transfer was cancelled or failed. The start methods return
 * true on failure, so callers test for true to detect an error. Each instance runs one transfer at
 * a time, and IsBusy and StopIfBusy let callers check for it and cancel it.
 */
using System;
using System.Net;

namespace DCDL
{
    public class DownLoad
    {
        WebClient mWebClient;   // Web と通信する機能、
        /// <summary>
        /// Holds the last completed in-memory result. It is null before any download and after a
        /// cancelled or failed one.
        /// </summary>
        public byte[] DownloadedData { get; private set; }

        public event Action<byte[]> DownloadDone;
        public event Action<int> DownloadProgress;

        /// <summary>
        /// The handlers are attached once here, so every completion of the shared WebClient reaches
        /// DownloadDone.
        /// </summary>
        public DownLoad()
        {
            DownloadedData = null;
            mWebClient = new WebClient();
            mWebClient.DownloadFileCompleted += mWebClient_DownloadFileCompleted;
            mWebClient.DownloadProgressChanged += mWebClient_DownloadProgressChanged;
            mWebClient.DownloadDataCompleted += mWebClient_DownloadDataCompleted;
        }
        /// <summary>
        /// Returns true only when the Uri cannot be built or the WebClient refuses to start, for
        /// example while another transfer is still running. The outcome of the file transfer
        /// arrives later through DownloadDone.
        /// </summary>
        public bool StartDownloadingFirmware_ToFile(string pUrl,string filePathName)
        {
            bool error;
            try
            {
                Uri fileUrl = new Uri(pUrl);
                mWebClient.DownloadFileAsync(fileUrl, filePathName);

                error = false;
            }
            catch { error = true; }

            return (error);
        }


        public bool StartDownloadingData_ToMemory(string pUrl)
        {
            bool error;
            try
            {
                Uri fileUrl = new Uri(pUrl);
                mWebClient.DownloadDataAsync(fileUrl);
            }
            catch (Exception e)
            {
                error = true;
                return error;
            }

            error = false;

            return error;
        }

        public bool IsBusy
        {
            get
            {
                return mWebClient.IsBusy;
            }
        }

        /// <summary>
        /// A cancelled transfer still raises its completion event, flagged as cancelled, and the
        /// data handler turns that into a null result.
        /// </summary>
        public void StopIfBusy()
        {
            if (IsBusy)
            {
                mWebClient.CancelAsync();
            }
        }

        private void mWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgress != null)
            {
                DownloadProgress(e.ProgressPercentage); 
            }
        }

        private void mWebClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result throws when the transfer ended with an error, so such a
                // download reaches the catch below and yields a null result.
                if (e.Cancelled == false)
                {
                    DownloadedData = e.Result;
                }
                else
                {
                    DownloadedData = null;
                }

                if (DownloadDone != null)
                {
                    DownloadDone(DownloadedData);
                }
            }
            catch (Exception)
            {
                DownloadedData = null;
                DownloadDone(DownloadedData);
            }
        }

        /// <summary>
        /// Passes an empty, non-null array whatever the completion arguments say, because the
        /// downloaded content is on disk rather than in the array.
        /// </summary>
        private void mWebClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (DownloadDone != null)
            {
                DownloadDone(new byte[] {});
            }
        }
    }
}
