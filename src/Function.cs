/*
 * Static helpers for installing and removing software. They run external processes, find installed
 * products through the Windows uninstall registry entries and run their uninstall commands, create
 * desktop shortcuts, cut NUL characters from strings and apply the configured font to a form.
 * Every registry lookup starts from GetUninstallList. GetUninstallAppKey and GetUninstallAppKey2
 * pick a key from that list. GetUninstallString and Uninstall(RegistryKey) read the
 * UninstallString value of a key. Uninstall(string) splits that command into a program and its
 * arguments and waits for it to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;   // Registry

namespace DCDL
{
	public static class Function
	{
		public static void Unzip(string inputFilePath, string destPath)
		{
			string exePath = Path.GetDirectoryName(Application.ExecutablePath);

			// Builds the cscript command line: the unzip script name, then the quoted zip path,
			// then the quoted destination if one is given. The script is looked up in the
			// executable's folder, which is used as the working directory.
			string arguments = Constant.UnzipScriptFileName + " \"" + inputFilePath + "\"";
			if (destPath != null)
				arguments += (" \"" + destPath + "\"");

			RunProcess("cscript", exePath + "\\", arguments, true);
		}

		/// <summary>
		/// Returns true when starting or waiting for the process throws, and false otherwise, so a
		/// false result means success. With wait set to false the call returns as soon as the
		/// process starts.
		/// </summary>
		public static bool RunProcess(string processFile, string workingDirectory, string arguments, bool wait)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();

			p.StartInfo.FileName = processFile;
			p.StartInfo.WorkingDirectory = workingDirectory;
			p.StartInfo.Arguments = arguments;
			// A null argument string gives a hidden window. Any non-null string, even an empty
			// one, gives a normal window.
			if (arguments == null)
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            else
			p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

			bool error = false;

			try
			{
				p.Start();
				if (wait)
				{
					p.WaitForExit();
					// The Process object is closed only on the waiting path.
					p.Close();
				}
			}
			catch (System.Exception e1)
			{
				error = true;
			}

			return error;
		}

		/// <summary>
		/// Reads both the native and the 32-bit (WOW6432Node) uninstall views, so a product
		/// registered in both appears twice. Entries without DisplayName are skipped and closed. The
		/// returned keys stay open.
		/// </summary>
		public static List<RegistryKey> GetUninstallList()
		{
			List<RegistryKey> resultList = new List<RegistryKey>();

			string[] uninstallKeyNames = new string[]
			{
				@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
				@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
			};

			foreach (var uninstallKeyName in uninstallKeyNames)
			{
				RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(uninstallKeyName, false);
				if (uninstallKey != null)
				{
					string[] registryKeyNames = uninstallKey.GetSubKeyNames();
					foreach (string registryKeyName in registryKeyNames)
					{
						RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(uninstallKeyName + "\\" + registryKeyName, false);
						if (registryKey.GetValue("DisplayName") != null)
							resultList.Add(registryKey);
						else
							registryKey.Close();
					}
					uninstallKey.Close();
				}
			}

			return resultList;
		}

		public static RegistryKey GetUninstallAppKey(string targetAppName, bool completeMatch)
		{
			// Returns the first match in list order, so native registry entries are tried before
			// the WOW6432Node ones. With completeMatch false, any DisplayName that contains
			// targetAppName, compared case-sensitively, counts as a match.
			List<RegistryKey> resultList = Function.GetUninstallList();

			foreach (RegistryKey rk in resultList)
			{
				string displayName = rk.GetValue("DisplayName").ToString();

				if (completeMatch)
				{
					if (displayName == targetAppName)
						return rk;
				}
				else
				{
					if (displayName.IndexOf(targetAppName) >= 0)
						return rk;
				}
			}

			return null;
		}

		/// <summary>
		/// DisplayVersion is compared as a version number: "10.0" is above "9.0". A null namePart2
		/// matches on namePart1 alone.
		/// </summary>
		public static RegistryKey GetUninstallAppKey2(string namePart1, string namePart2, string version)
		{
			List<RegistryKey> resultList = Function.GetUninstallList();

			foreach (RegistryKey rk in resultList)
			{
				string displayName = rk.GetValue("DisplayName").ToString();

				if (displayName.Contains(namePart1))
				{
					if (namePart2 == null || displayName.Contains(namePart2))
					{
						// Throws if DisplayVersion is missing or cannot be parsed as a Version.
						// Example: "1.2.3" compared with "1.2" gives a match.
						if ( new Version(rk.GetValue("DisplayVersion").ToString()).CompareTo(new Version(version)) >= 0)
							return rk;
					}
				}
			}

			return null;
		}

		public static string GetUninstallString(string targetAppName, bool completeMatch)
		{
			RegistryKey appKey = Function.GetUninstallAppKey(targetAppName, completeMatch);

			if (appKey != null)
			{
				// Throws if the matched key has no UninstallString value. Returns null only when
				// no key matches.
				return appKey.GetValue("UninstallString").ToString();
			}

			return null;
		}

		public static void Uninstall(RegistryKey appKey)
		{
			if (appKey != null)
			{
				string uninstallString = appKey.GetValue("UninstallString").ToString();
				Function.Uninstall(uninstallString);
			}
		}

		public static void Uninstall(string uninstallString)
		{
			try
			{
				string filePath = null;
				string arguments = null;

				if (uninstallString.Substring(0, 1) == "\"")
				{
					int n = uninstallString.IndexOf('"', 1 );
					if (n > 0)
					{
						filePath = uninstallString.Substring(1, n-1);
						arguments = uninstallString.Substring(n + 1).TrimStart();
					}
					else
					{
						filePath = uninstallString;
					}
				}
				else
				{
					// For an unquoted command, the text before the first '/' is the program and
					// everything from that '/' on is the arguments. Example: "MsiExec.exe /I{id}"
					// gives the program "MsiExec.exe " with its trailing space and the arguments
					// "/I{id}".
					string[] parts = uninstallString.Split('/');
					filePath = parts[0];
					if (parts.Length > 1)
						arguments = uninstallString.Substring(uninstallString.IndexOf("/"));
				}

				// For an MsiExec command, replaces the first "/I" with "/X" and appends " /qb".
				// Example: "/I{id}" becomes "/X{id} /qb". The check for "MsiExec" is
				// case-sensitive.
				if (filePath.Contains("MsiExec"))
				{
					int n = arguments.IndexOf("/I");

					if (n >= 0)
					{
						arguments = arguments.Substring(0, n) + "/X" + arguments.Substring(n + 2) + " /qb";
					}
				}

				System.Diagnostics.Process uninstallProcess = new System.Diagnostics.Process();

				uninstallProcess.StartInfo = new System.Diagnostics.ProcessStartInfo();
				uninstallProcess.StartInfo.FileName = filePath;
				uninstallProcess.StartInfo.Arguments = arguments;
				uninstallProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

				uninstallProcess.Start();
				uninstallProcess.WaitForExit();

				// A setup.exe uninstaller can start other processes and exit before they finish.
				// After 2 seconds, this loop checks every 300 ms until no running process has
				// "setup" in its name. An error while listing processes ends the wait.
				if (filePath.ToLower().Contains("setup.exe"))
				{
					System.Threading.Thread.Sleep(2000);	//2秒待ってから
					bool setupRunning = true;
					while (setupRunning)
					{
						setupRunning = false;
						try
						{
							System.Diagnostics.Process[] processList = System.Diagnostics.Process.GetProcesses();
							foreach (System.Diagnostics.Process p in processList)
							{
								if (p.ProcessName.ToLower().Contains("setup"))
								{
									setupRunning = true;
									break;
								}
							}
							System.Threading.Thread.Sleep(300);
						}
						catch (System.Exception e1)
						{
							break;
						}
					}
				}

				uninstallProcess.Close();
			}
			catch (System.Exception e)
			{
			}
		}

		/// <summary>
		/// Removes every NUL character, so "ab\0cd" becomes "abcd".
		/// </summary>
		public static string TrimNullA(string src)
		{
			return src.Replace("\0", "");
		}

		/// <summary>
		/// Cuts the string at the first NUL, so "ab\0cd" becomes "ab". A string with no NUL is
		/// returned unchanged.
		/// </summary>
		public static string TrimNullB(string src)
		{
			int n = src.IndexOf('\0');
			if (n >= 0)
				return src.Substring(0, n);
			return src;
		}

		public static void CreateShortCutOnDesktop(string targetPath, string caption)
		{
			// The shortcut is named caption + ".lnk" on the current user's desktop, and Save
			// replaces any shortcut with the same name.
			string desktopPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), caption+".lnk");

			var shell = new IWshRuntimeLibrary.WshShell();
			var shortCut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(desktopPath);
			shortCut.TargetPath = targetPath;
			// ",0" uses the first icon inside the target file.
			shortCut.IconLocation = targetPath + ",0";
			
			try
			{
				shortCut.Save();
			}
			finally
			{
				// The finally block releases both COM objects even if Save throws.
				System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shortCut);
				System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shell);
			}
		}

		public static void SetDefaultFont(Form fw)
		{
			try
			{
				fw.Font = new System.Drawing.Font(Settings.fontName, fw.Font.SizeInPoints, fw.Font.Style);

				// Only direct children of the form are changed, and only when their type is
				// exactly one of these four classes. Subclasses and controls nested in containers
				// keep their font. An exception ends the loop, so the remaining controls stay
				// unchanged.
				foreach( var obj in fw.Controls )
				{
					if (obj.GetType() == typeof(Button))
					{
						Button o = (Button)obj;
						o.Font = new System.Drawing.Font(Settings.fontName, o.Font.SizeInPoints, o.Font.Style);
					}
					else if (obj.GetType() == typeof(Label))
					{
						Label o = (Label)obj;
						o.Font = new System.Drawing.Font(Settings.fontName, o.Font.SizeInPoints, o.Font.Style);
					}
					else if (obj.GetType() == typeof(TextBox))
					{
						TextBox o = (TextBox)obj;
						o.Font = new System.Drawing.Font(Settings.fontName, o.Font.SizeInPoints, o.Font.Style);
					}
					else if (obj.GetType() == typeof(StatusStrip))
					{
						StatusStrip o = (StatusStrip)obj;
						o.Font = new System.Drawing.Font(Settings.fontName, o.Font.SizeInPoints, o.Font.Style);
					}
				}
			}
			catch (Exception e)
			{
			}
		}
	}
}
