/*
 * Enables visual styles and GDI text rendering before any window exists, then hands the
 * command-line arguments to My.MyApplication to run.
 */
using System;
using System.Windows.Forms;
using DCDL;

namespace DCDL
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new My.MyApplication().Run(Environment.GetCommandLineArgs());
        }
    }
}
