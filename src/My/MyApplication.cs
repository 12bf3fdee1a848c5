/*
 * Runs the program under the Visual Basic application framework so that only one copy runs and
 * FormFirmwareUpdate becomes the main form.
 */
using System;
using Microsoft.VisualBasic;
using DCDL;

namespace My
{
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        public MyApplication()
        {
            this.IsSingleInstance = true;
            // A second launch raises this event in the instance already running, which shows a
            // notice; the new launch opens no form of its own.
            this.StartupNextInstance += MyApplication_StartupNextInstance;
            this.UnhandledException += MyApplication_UnhandledException;
        }

        protected override void OnCreateMainForm()
        {
            this.MainForm = new FormFirmwareUpdate();
        }

        // 2重起動されたとき、メッセージでお知らせ
        private void MyApplication_StartupNextInstance(object sender, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs e)
        {
            Interaction.MsgBox("The application is already running!", MsgBoxStyle.OkOnly, "");
        }

        //--- 未処理の例外が発生
        private void MyApplication_UnhandledException(object sender, Microsoft.VisualBasic.ApplicationServices.UnhandledExceptionEventArgs e)
        {
        }
    }
}
