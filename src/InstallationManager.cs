using System;
using Microsoft.Win32;

namespace DCDL
{
    public static class InstallationManager
    {
        public static bool Is64BitOS()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// .NET Framework 4.x registers itself under this key with an Install value of 1.
        /// </summary>
        public static bool IsDotNetVersion4x()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full", false))
            {
                return key != null && Convert.ToInt32(key.GetValue("Install", 0)) == 1;
            }
        }
    }
}
