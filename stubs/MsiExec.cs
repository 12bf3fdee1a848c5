// Stand-in (README) for Windows Installer's msiexec: given /X{product code}, it removes that product's
// uninstall entry, as the real one does when it uninstalls the product.
using System;
using Microsoft.Win32;

static class MsiExec
{
    static int Main(string[] args)
    {
        foreach (string arg in args)
        {
            if (!arg.StartsWith("/X", StringComparison.OrdinalIgnoreCase)) continue;
            string productCode = arg.Substring(2);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + productCode, false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" + productCode, false);
            return 0;
        }
        Console.Error.WriteLine("msiexec stand-in: only /X{product code} is served");
        return 1639;
    }
}
