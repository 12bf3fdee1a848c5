/*
 * Starts the built program twice and expects the second copy to end within 30 seconds while the
 * first keeps running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace DCDL.Tests
{
    public class SingleInstanceTests
    {
        [Fact]
        public void ASecondStartEndsWhileTheFirstKeepsRunning()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DCDL.exe");
            using (Process first = Process.Start(exe))
            {
                try
                {
                    // Gives the first copy time to start up before the second one is launched.
                    Thread.Sleep(5000);
                    using (Process second = Process.Start(exe))
                        Assert.True(second.WaitForExit(30000), "the second copy keeps running");
                    Assert.False(first.HasExited);
                }
                finally
                {
                    // Killed in finally so no copy is left running after a failure.
                    first.Kill();
                }
            }
        }
    }
}
