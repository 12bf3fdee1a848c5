// Stand-in for the Data Connection installer package on the vendor's web storage (README).
// It does what this program can see of the real installer: it registers Data Connection in the
// uninstall registry, and run with /uninstall (its UninstallString) it removes that entry again.
using Microsoft.Win32;

static class DCSetup
{
    const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\DataConnection31";

    static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "/uninstall")
        {
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
            return;
        }
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UninstallKey))
        {
            key.SetValue("DisplayName", "Data Connection For 31 Series");
            key.SetValue("DisplayVersion", "2.1.0");
            key.SetValue("UninstallString", "\"" + typeof(DCSetup).Assembly.Location + "\" /uninstall");
        }
    }
}
