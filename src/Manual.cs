/*
 * Finds the SPLICER and DCINST PDF manuals on the install media and in the installed folder tree,
 * and copies them during installation. FileInfoT holds one file's location together with the
 * model, language and version read from its name. The four static FileInfoT fields hold the two
 * installed targets and their two sources. LoadSettings fills these fields, and Install calls it
 * before copying each source to its target.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace DCDL
{
	static class Manual
	{
		private const string topFolderName = "Data";
		private const string folderNameInstruction = "Instructions";
		private const string folderNameInstructionDCInst = "DCINST";
		private const string folderNameInstructionSplicer = "SPLICER";
		private const string manualExtension = "pdf";

		// -------------------------------------------------

		public struct FileInfoT
		{
			public string folder { get; set; }
			public string fileName { get; set; }
			public string pathName { get; set; }

			public string modelName { get; set; }
			public string language { get; set; }
			public string version { get; set; }

			public string propertyGroupName { get; set; }

			/// <summary>
			/// Writes the model name, language and version by reflection into the Settings.Default
			/// properties named group + "ModelName", "Language" and "Version". Properties that do
			/// not exist are skipped, and a null group writes nothing. The settings are not saved
			/// here.
			/// </summary>
			public void SaveProperties(string _propertyGroupName)
			{
				propertyGroupName = _propertyGroupName;

				if (propertyGroupName != null)
				{
					var prop = Properties.Settings.Default.GetType().GetProperty(propertyGroupName + "ModelName");
					if (prop != null)
						prop.SetValue(Properties.Settings.Default, modelName, null);

					prop = Properties.Settings.Default.GetType().GetProperty(propertyGroupName + "Language");
					if (prop != null)
						prop.SetValue(Properties.Settings.Default, language, null);

					prop = Properties.Settings.Default.GetType().GetProperty(propertyGroupName + "Version");
					if (prop != null)
						prop.SetValue(Properties.Settings.Default, version, null);
				}
			}

			public void SetFileData(string _folder, string _fileName)
			{
				// A wildcard name selects the last file in sorted order. A folder with no matching
				// file throws.
				if (_fileName.IndexOf('*') >= 0)
				{
					string[] fileList = Directory.GetFiles(_folder, _fileName);
					if (fileList.Length == 0)
						throw new Exception("File not found");

					Array.Sort(fileList);
					fileName = Path.GetFileName(fileList[fileList.Length - 1]);
				}
				else
				{
					fileName = _fileName;
				}

				folder = _folder;

				// The name must have the form model_language_version.extension. Example:
				// "ABC_ENG_1.2.pdf" gives ABC, ENG and 1.2. A name with no dot or fewer than three
				// fields throws.
				string baseName = fileName.Substring(0, fileName.LastIndexOf("."));
				string[] nameFields = baseName.Split('_');
				modelName = nameFields[0];
				language = nameFields[1];
				version = nameFields[2];

				pathName = folder + "\\" + fileName;
			}

			public void CreateFolderAndCopyFile(FileInfoT source, string shortCutName)
			{
				if (!Directory.Exists(folder))
					Directory.CreateDirectory(folder);

				// An existing target is kept, so a file already installed is never replaced. A
				// shortcut is still created each time a name is given.
				if (!File.Exists(pathName))
				{
					File.Copy(source.pathName, pathName, true);
				}

				if( shortCutName != null )
					Function.CreateShortCutOnDesktop(pathName, shortCutName);
			}
		}

		// ------------------------------

		public static string folderInstallTo { get; private set; }

		/// <summary>
		/// FileInfoT is a struct, so calls such as splicer.SetFileData change these static fields
		/// in place. The source passed to CreateFolderAndCopyFile is a copy.
		/// </summary>
		public static FileInfoT splicer;
		public static FileInfoT dcInst;
		public static FileInfoT sourceSplicer;
		public static FileInfoT sourceDCInst;

		public static void LoadSettings(bool atInstall)
		{
			string exePath = Path.GetDirectoryName(Application.ExecutablePath);		// SUM2018原点

			if (atInstall)
			{
				// The install media root is the parent of the executable's folder, kept with its
				// trailing backslash.
				string instPath = exePath.Substring(0, exePath.LastIndexOf("\\") + 1); // install media
				sourceSplicer.SetFileData(instPath + "\\Instructions\\SPLICER", "*." + manualExtension);
				sourceDCInst.SetFileData(instPath + "\\Instructions\\DCINST", "*." + manualExtension);

                // Storing the chosen source names in Settings.Item lets later runs without
                // atInstall find the installed copies by their exact file names.
                Settings.Item.manualFileSplicer = sourceSplicer.fileName;
                Settings.Item.manualFileDCInst = sourceDCInst.fileName;
			}

			// Throws if the stored file name has no dot or fewer than three underscore fields.
			splicer.SetFileData(Settings.Item.folderTop + "\\Instructions\\SPLICER",
								Settings.Item.manualFileSplicer);
			dcInst.SetFileData(Settings.Item.folderTop + "\\Instructions\\DCINST",
								Settings.Item.manualFileDCInst);
		}

		public static void Install(string shortCutName)
		{
			// Must run first, because it fills both the sources and the targets used below. Only
			// the SPLICER manual gets a desktop shortcut.
			LoadSettings(true);

			splicer.CreateFolderAndCopyFile(sourceSplicer 	, shortCutName);
			dcInst .CreateFolderAndCopyFile(sourceDCInst	, null);
		}
	}
}
