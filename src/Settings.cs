/*
 * Keeps the program's settings and interface messages in static state. Item holds values read by
 * reflection from a Properties.txt file, and Msg holds messages parsed from an embedded resource
 * picked by language. Both use a line format of "[PropertyName]value", where the name is looked up
 * as a public property and the rest of the line becomes its string value. Item.Save needs
 * Item.Load to have run first unless folderTop is set, because it falls back to the file Load
 * used. Msg.Load also sets fontName, so fontName stays null until messages are loaded.
 */
namespace DCDL
{
    using System;
    using System.IO;

    public static class Settings
    {
        /// <summary>
        /// Joined with a folder and a backslash by both Load and Save to form the settings path.
        /// </summary>
        private const string propertyFileName = "Properties.txt";
        private static string[] messageFileName;
        public static SettingItemType Item;
        public static MessageListClass Msg;
        public static string fontName;

        /// <summary>
        /// The interface languages, in the order of messageFileName.
        /// </summary>
        public enum language { ENG, JPN, CHN }

        /// <summary>
        /// Runs before the first use of any static member, so Item and Msg exist from first access
        /// but stay empty until their Load methods run.
        /// </summary>
        static Settings()
        {
            messageFileName = new string[] { "MessageEng.txt", "MessageJpn.txt", "MessageChn.txt" };
            Item = new SettingItemType();
            Msg = new MessageListClass();
        }

        /// <summary>
        /// Reads and writes every public property of the runtime type, so properties added to a
        /// derived class are saved and loaded without further code.
        /// </summary>
        public class SettingItemBase
        {
            /// <summary>
            /// Save Settings
            /// </summary>
            /// <param name="propertyFilePathName"></param>
            protected void SaveSettings(string propertyFilePathName)
            {
                // File.CreateText overwrites any existing file. Each property becomes one line, so
                // rootUrl set to "x" is written as "[rootUrl]x", and a null value gives
                // "[rootUrl]", which reads back as an empty string rather than null.
                using (StreamWriter streamWriter = File.CreateText(propertyFilePathName))
                {
                    foreach (System.Reflection.PropertyInfo property in this.GetType().GetProperties())
                    {
                        string propertyDescription = "[" + property.Name + "]" + property.GetValue(this, null);
                        streamWriter.WriteLine(propertyDescription);
                    }
                    streamWriter.Close();
                }
            }

            protected void LoadSettings(string propertyFilePathName)
            {
                using (StreamReader streamReader = File.OpenText(propertyFilePathName))
                {
                    while (streamReader.EndOfStream == false)
                    {
                        string item = streamReader.ReadLine();
                        int pos = item.IndexOf("]");
                        // Lines with no ']' are skipped, so blank lines do no harm.
                        if (pos >= 0)
                        {
                            // Assumes the line starts with '['. For "[rootUrl]abc", pos is 8, so
                            // the name is the 7 characters from index 1 ("rootUrl") and the value
                            // is "abc". Everything after the first ']' is kept, so values may
                            // themselves contain ']'.
                            string itemName = item.Substring(1, pos - 1);
                            string itemValue = item.Substring(pos + 1);
                            var propertyInfo = this.GetType().GetProperty(itemName);
                            // A name with no matching public property leaves propertyInfo null,
                            // and SetValue then throws. The value is always set as a string, which
                            // fits every property of SettingItemType.
                            propertyInfo.SetValue(this, itemValue, null);
                        }
                    }
                    streamReader.Close();
                }
            }
        }

        public class SettingItemType : SettingItemBase
        {
            public string targetModelName { get; set; }
            public string language { get; set; }
            public string dataConnectionInstallName { get; set; }
            public string manualModelName { get; set; }
            public string manualLanguage { get; set; }
            public string manualVersion { get; set; }
            public string settingDataFile { get; set; }
            public string manualFileSplicer { get; set; }
            public string manualFileDCInst { get; set; }
            public string rootUrl { get; set; }
            /// <summary>
            /// e.g., "/vehicles/L101/Appli_Folder/VersionInformation.xml"
            /// </summary>
            public string locationVersionInfo { get; set; }
            public string folderTop { get; set; }

            public string titleOfApplication { get; set; }

            private bool loaded;
            private string loadedFile;

            public SettingItemType()
            {
                this.loaded = false;
            }

            public string GetRootUrl()
            {
                // A null or empty rootUrl, such as one read back from a "[rootUrl]" line, falls
                // back to the default storage root.
                if (rootUrl != null && rootUrl != "") return rootUrl;
                return WebServerDef.ROOT_LOCATION_SERVER_STORAGE;
            }

            public string UrlVersionInfo()
            {
                // Plain concatenation with no separator, so locationVersionInfo needs its own
                // leading slash.
                return GetRootUrl() + this.locationVersionInfo;
            }

            /// <summary>
            /// Save Settings
            /// </summary>
            public void Save()
            {
                // Saves into folderTop, or back into the loaded file when it had no folderTop value.
                string propertyFilePathName = string.IsNullOrEmpty(this.folderTop) ? this.loadedFile : this.folderTop + "\\" + Settings.propertyFileName;
                // If Load never ran and folderTop is empty, the path is null and creating the file
                // fails.
                this.SaveSettings(propertyFilePathName);
            }

            public void Load()
            {
                // For an executable at C:\App\bin\x.exe this gives C:\App\bin, its parent C:\App,
                // and then C:\App\Properties.txt. A missing file makes File.OpenText throw.
                string exeFolder = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                string parentFolder = Directory.GetParent(exeFolder).FullName;
                string propertyFile = parentFolder + "\\" + Settings.propertyFileName;
                this.LoadSettings(propertyFile);
                this.loadedFile = propertyFile;
                // Recorded only after LoadSettings returns, so a throw leaves loaded false and a
                // later LoadIfNotLoaded tries again. loadedFile is where Save writes when
                // folderTop is empty.
                this.loaded = true;
            }

            public void LoadIfNotLoaded()
            {
                // Lets callers share one load, while an explicit Load always rereads the file.
                if (!this.loaded) Load();
            }

            /// <summary>
            /// For the purpose of test
            /// </summary>
            public void TestSave()
            {
                // A relative path, so the file lands in the current working directory, written in
                // the same format as SaveSettings.
                string propertyFilePathName = "TestResult.txt";
                using (StreamWriter streamWriter = File.CreateText(propertyFilePathName))
                {
                    foreach (System.Reflection.PropertyInfo property in this.GetType().GetProperties())
                    {
                        string propertyDescription = "[" + property.Name + "]" + property.GetValue(this, null);
                        streamWriter.WriteLine(propertyDescription);
                    }
                    streamWriter.Close();
                }
            }
        }

        public class MessageListClass
        {
            public string forModelNameHead { get; set; }
            public string forModelNameTail { get; set; }
            public string buttonTitleA { get; set; }
            public string buttonTitleB { get; set; }
            public string buttonTitleC_Install { get; set; }
            public string buttonTitleC_Uninstall { get; set; }
            public string buttonTitleD { get; set; }
            public string titleSplicerUtilitySoftware { get; set; }
            public string doYouWantToDownloadDC { get; set; }
            public string licenseAgreement { get; set; }
            public string failedToDownloadSoftware { get; set; }
            public string newVersionOfThisSoftware1 { get; set; }
            public string newVersionOfThisSoftware2 { get; set; }
            public string installationFinished { get; set; }
            public string uninstallationFinished { get; set; }
            public string welcome { get; set; }
            public string cannotDownloadTheData { get; set; }
            public string internetConnectionConfirmed { get; set; }
            public string noInternetConnection { get; set; }
            public string fileNotFound { get; set; }
            public string installed { get; set; }
            public string notInstalled { get; set; }
            public string fusionSplicerUtility { get; set; }
            public string uninstallation { get; set; }
            public string dataConnection { get; set; }
            public string usbDriver { get; set; }
            public string btnUninstall { get; set; }
            public string btnExit { get; set; }
            public string accept { get; set; }
            public string decline { get; set; }
            public string cancel { get; set; }
            public string continueMsg { get; set; }
            public string downloadingTheData { get; set; }
            public string formContinueMessage { get; set; }

            /// <summary>
            /// Any value other than JPN or CHN, in any letter case, selects English, and a null
            /// language throws at ToUpper.
            /// </summary>
            public void Load(string language)
            {
                string messageText;
                if (language.ToUpper() == "JPN")
                {
                    Settings.fontName = "Meiryo UI";
                    messageText = DCDL.Properties.Resources.MessageJpn;
                }
                else if (language.ToUpper() == "CHN")
                {
                    Settings.fontName = "Microsoft YaHei UI";
                    messageText = DCDL.Properties.Resources.MessageChn;
                }
                else
                {
                    Settings.fontName = "Arial";
                    messageText = DCDL.Properties.Resources.MessageEng;
                }
                // Splits only on CRLF, so text with bare LF line endings would not be broken into
                // separate lines.
                string[] items = messageText.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                System.Reflection.PropertyInfo lastPropertyInfo = null;
                foreach (string item in items)
                {
                    int pos = item.IndexOf("]");
                    if (pos >= 0)
                    {
                        // Parsed as in LoadSettings. A bracketed line always replaces the
                        // property's value, so loading again resets messages rather than
                        // appending. A continuation line that contains ']' is read as a new item
                        // instead.
                        string itemName = item.Substring(1, pos - 1);
                        string itemValue = item.Substring(pos + 1);
                        var propertyInfo = this.GetType().GetProperty(itemName);
                        propertyInfo.SetValue(this, itemValue, null);
                        lastPropertyInfo = propertyInfo;
                    }
                    else if (lastPropertyInfo != null)
                    {
                        // A line without ']' continues the previous message, joined with CRLF, so
                        // "[welcome]Hello" followed by "World" gives "Hello\r\nWorld". Such lines
                        // before the first bracketed line are dropped.
                        lastPropertyInfo.SetValue(this, (string)lastPropertyInfo.GetValue(this, null) + "\r\n" + item, null);
                    }
                }
            }
        }
    }
}
