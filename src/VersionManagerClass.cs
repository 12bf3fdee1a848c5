/*
 * Decides which installer packages apply to this machine. It downloads a version XML and, for each
 * kind of package, picks the first Update entry whose model, bit-width and language fields match.
 * GetUpdateInformation refreshes the registry keys of installed apps and then starts the download.
 * DownloadXml_DownloadDone parses the reply, swaps new StInstallationPackageInfo objects into
 * utility_, dcInstaller_ and usbInstaller_ under LockObj, and reports each match or failure
 * through InformationReceived. The isChecked flag on each package marks it as found and also stops
 * later entries from replacing it.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Net.NetworkInformation;
using DCDL;
using Microsoft.Win32;

namespace DCDL
{
    public class VersionManagerClass
    {
        /// <summary>
        /// Raised with the package concerned and a message. The constructor subscribes an empty
        /// handler, so the event is never null when this class raises it.
        /// </summary>
        public event Action<StInstallationPackageInfo, String> InformationReceived;

        /// <summary>
        /// One installable package: the fields ParseXML fills from an XML entry, plus the registry
        /// key of any installed copy.
        /// </summary>
        public class StInstallationPackageInfo
        {
            /// <summary>
            /// True only on objects built from a matching XML entry. The live objects are reset to
            /// false at the start of each check.
            /// </summary>
            public bool isChecked;

            public String date;
            public String version;
            /// <summary>
            /// Returns null when no uninstall key is known or the key has no DisplayVersion value.
            /// In the second case GetValue returns null, and the ToString call throws into the
            /// empty catch.
            /// </summary>
            public String installedVersion
            {
                get
                {
                    if (uninstallAppKey != null)
                    {
                        try
                        {
                            return (uninstallAppKey.GetValue("DisplayVersion").ToString());
                        }
                        catch (Exception e) { }
                    }
                    return (null);
                }
            }

            public byte[] rawFileImage;

            public String fileSize;
            public String directory; // these two can be different.
            public String directory2;
            public String fileName;
            public String filenameMsg;

            public Microsoft.Win32.RegistryKey uninstallAppKey;

            // option
            public String dotNetMinVer;
            public String dotNetInstaller;

            // option
            public String vcredistVer;
            public String vcredistInstaller;

            // option
            public String notice;

            /// <summary>
            /// A slash is inserted between the directory and the file name.
            /// </summary>
            public String GetCompleteFileLocation()
            {
                return Settings.Item.GetRootUrl() + directory + "/" + fileName;
            }

            /// <summary>
            /// Returns true when the entry lacks its date attribute or its version element, and
            /// later fields are then left unset. Every other missing element becomes an empty
            /// string. Returns false once all fields have been read.
            /// </summary>
            public bool ParseXML(XmlNode node, XmlNamespaceManager nameSpaceManager)
            {
                // date
                XmlNode subNode = node.SelectSingleNode("@date", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        String dateStr = subNode.InnerText;
                        // Reads characters 0–3, 5–6 and 8–9 as year, month and day, so the
                        // attribute needs at least ten characters with single separators. Shorter
                        // or non-numeric text throws out of ParseXML into the caller's catch. The
                        // date is stored as DateTime.ToString in the current culture.
                        DateTime targetTime = new DateTime(int.Parse(dateStr.Substring(0, 4)), int.Parse(dateStr.Substring(5, 2)), int.Parse(dateStr.Substring(8, 2)));
                        date = targetTime.ToString();
                    }
                    else
                    {
                        return (true);
                    }
                }

                // file name
                subNode = node.SelectSingleNode("mk:file-name", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        fileName = subNode.InnerText;
                    }
                    else
                    {
                        fileName = "";
                    }
                }

                // file name for message
                subNode = node.SelectSingleNode("mk:file-name-solsarix", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        filenameMsg = subNode.InnerText;
                    }
                    else
                    {
                        filenameMsg = "";
                    }
                }

                // directory
                subNode = node.SelectSingleNode("mk:directory", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        directory = subNode.InnerText;
                    }
                    else
                    {
                        directory = "";
                    }
                }
                subNode = node.SelectSingleNode("mk:directory2", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        directory2 = subNode.InnerText;
                    }
                    else
                    {
                        directory2 = "";
                    }
                }

                // version
                subNode = node.SelectSingleNode("mk:version", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        version = subNode.InnerText;
                    }
                    else
                    {
                        return (true);
                    }
                }

                // size
                subNode = node.SelectSingleNode("mk:file-size", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        fileSize = subNode.InnerText;
                    }
                    else
                    {
                        fileSize = "";
                    }
                }

                // DotNet Ver
                subNode = node.SelectSingleNode("mk:dotnet-ver", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        dotNetMinVer = subNode.InnerText;
                    }
                    else
                    {
                        dotNetMinVer = "";
                    }
                }

                // DotNet installer
                subNode = node.SelectSingleNode("mk:dotnet-inst", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        dotNetInstaller = subNode.InnerText;
                    }
                    else
                    {
                        dotNetInstaller = "";
                    }
                }

                // vcredist Ver
                subNode = node.SelectSingleNode("mk:vcredist-ver", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        vcredistVer = subNode.InnerText;
                    }
                    else
                    {
                        vcredistVer = "";
                    }
                }

                // vcredist installer
                subNode = node.SelectSingleNode("mk:vcredist-inst", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        vcredistInstaller = subNode.InnerText;
                    }
                    else
                    {
                        vcredistInstaller = "";
                    }
                }

                // information
                subNode = node.SelectSingleNode("mk:information", nameSpaceManager);
                {
                    if (subNode != null)
                    {
                        notice = subNode.InnerText;
                    }
                    else
                    {
                        notice = "";
                    }
                }

                return (false);
            }
        }

        /// <summary>
        /// Joins the root URL, the directory and the file name with no separator, unlike
        /// GetCompleteFileLocation, so the directory text has to end in a slash already.
        /// </summary>
        public String UrlDCInstaller
        {
            // build the url from the info of version downloaded data
            get
            {
                return (Settings.Item.GetRootUrl() + dcInstaller_.directory + dcInstaller_.fileName);
            }
        }

        public String UrlUsbDriverInstaller
        {
            get
            {
                return (Settings.Item.GetRootUrl() + usbInstaller_.directory + usbInstaller_.fileName);
            }
        }

        /// <summary>
        /// Guards reads and replacements of the three package references, and the snapshot of
        /// Settings taken during parsing.
        /// </summary>
        object LockObj;

        /// <summary>
        /// These public fields are accessed without the lock, while the properties below read the
        /// same references under LockObj.
        /// </summary>
        public StInstallationPackageInfo utility_;
        public StInstallationPackageInfo dcInstaller_;
        public StInstallationPackageInfo usbInstaller_;
        public StInstallationPackageInfo utility
        {
            get
            {
                lock (LockObj)
                {
                    return (utility_);
                }
            }
        }

        public StInstallationPackageInfo dcInstaller
        {
            get
            {
                lock (LockObj)
                {
                    return (dcInstaller_);
                }
            }
        }

        public StInstallationPackageInfo usbInstaller
        {
            get
            {
                lock (LockObj)
                {
                    return (usbInstaller_);
                }
            }
        }

        /// <summary>
        /// Settings are loaded first because the root URL, the target model and the language all
        /// come from them.
        /// </summary>
        public VersionManagerClass()
        {
            Settings.Item.LoadIfNotLoaded();

            LockObj = new object();

            DownloadXml = new DownLoad();
            DownloadXml.DownloadDone += DownloadXml_DownloadDone;
            InformationReceived += VersionManager_InformationReceived;

            utility_ = new StInstallationPackageInfo();
            dcInstaller_ = new StInstallationPackageInfo();
            usbInstaller_ = new StInstallationPackageInfo();
            utility_.isChecked = false;
            dcInstaller_.isChecked = false;
            usbInstaller_.isChecked = false;
        }

        /// <summary>
        /// Fills the utility record directly, with no XML or network check, and leaves isChecked
        /// unchanged.
        /// </summary>
        public void SetFirmwareInfo(String fileName, String versionName, String fileSize, String dateStr)
        {
            utility_.fileName = fileName;
            utility_.version = versionName;
            utility_.fileSize = fileSize;
            utility_.date = dateStr;
        }

        /// <summary>
        /// Its empty body keeps InformationReceived non-null, so the event can be raised without a
        /// null test.
        /// </summary>
        private void VersionManager_InformationReceived(StInstallationPackageInfo ui, String msg)
        {
            // Form Firmware updateでの内容は使いません
        }

        private DownLoad DownloadXml;

        public void StopIfBusy()
        {
            if (DownloadXml != null)
            {
                DownloadXml.StopIfBusy();
            }
        }

        /// <summary>
        /// Refreshes only the registry keys of the DC installer and USB driver records; the utility
        /// record keeps its key.
        /// </summary>
        public void UpdateInformationOfInstalledApps()
        {
            {
                usbInstaller_.uninstallAppKey = Function.GetUninstallAppKey(Constant.USBDRIVER_DISPLAYNAME, false);
            }
            // The names in FORCE_UNINSTALL_DC are tried in order and the first key found wins. The
            // configured display name is used only when none of them is found.
            foreach (String displayNameOfDC in Constant.FORCE_UNINSTALL_DC)
            {
                dcInstaller_.uninstallAppKey = Function.GetUninstallAppKey(displayNameOfDC, true);
                if (dcInstaller_.uninstallAppKey != null) break;
            }
            if (dcInstaller_.uninstallAppKey == null)
            {
                // A missing or empty configured name is replaced with the default display name,
                // and that value is written back to Settings.
                if (Settings.Item.dataConnectionInstallName == null || Settings.Item.dataConnectionInstallName == "" )
                {
                    Settings.Item.dataConnectionInstallName = Constant.DATACONNECTION_DISPLAYNAME;
                }
                dcInstaller_.uninstallAppKey = Function.GetUninstallAppKey(Settings.Item.dataConnectionInstallName, true);
            }
        }

        /// <summary>
        /// Clears the three found flags, refreshes the installed-app keys, then starts the XML
        /// download. Results normally arrive later through DownloadXml_DownloadDone. A missing
        /// network or a failed start is instead reported at once, against utility_.
        /// </summary>
        public void GetUpdateInformation()
        {
            utility_.isChecked = false;
            dcInstaller_.isChecked = false;
            usbInstaller_.isChecked = false;

            UpdateInformationOfInstalledApps();

            if (NetworkInterface.GetIsNetworkAvailable() == false)
            {
                InformationReceived(utility_, Settings.Msg.noInternetConnection);
                return;
            }

            if (DownloadXml.StartDownloadingData_ToMemory(Settings.Item.UrlVersionInfo()))
            {
                InformationReceived(utility_, Settings.Msg.cannotDownloadTheData);
            }
        }

        /// <summary>
        /// The flags are cleared before parsing, so each reply is matched from scratch. With the
        /// flags cleared, the first matching entry of each kind is taken and later ones are
        /// skipped.
        /// </summary>
        private void DownloadXml_DownloadDone(byte[] obj)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver set, the parser does not fetch external DTDs or entities referenced
            // in the downloaded XML.
            doc.XmlResolver = null;

            utility_.isChecked = false;
            dcInstaller_.isChecked = false;
            usbInstaller_.isChecked = false;

            if (obj == null)
            {
                InformationReceived(utility_, Settings.Msg.cannotDownloadTheData);
                return;
            }

            String targetModelName;
            String language;

            // The target model and language are copied once, so every entry is compared against
            // the same values.
            lock (LockObj)
            {
                targetModelName = Settings.Item.targetModelName;
                language = Settings.Item.language;
            }
            
            try
            {
                XmlNamespaceManager nameSpaceManager = new XmlNamespaceManager(doc.NameTable);

                doc.Load(new System.IO.MemoryStream(obj));
                // Queries use the mk prefix bound here, so entries declared in any other namespace
                // match nothing.
                nameSpaceManager.AddNamespace("mk", "elnozo");
                XmlNodeList appNodeList = doc.SelectNodes("/mk:UpdateInformation/mk:Update", nameSpaceManager);

                //  item of "model" in xml

                // machine type 32/64 set in xml
                String machineType;
                // The bit-width field is compared as the text 32 or 64.
                if (InstallationManager.Is64BitOS() == false)
                {
                    machineType = "32";
                }
                else
                {
                    machineType = "64";
                }

                foreach (XmlNode node in appNodeList)
                {
                    // model
                    XmlNode subNode = node.SelectSingleNode("@model", nameSpaceManager);
                    // One entry without a model attribute aborts the whole parse, even after
                    // earlier matches have been stored and reported.
                    if (subNode == null)
                    {
                        InformationReceived(utility_, "Failed to receive information from the site");
                        return;
                    }
                    // The model is split on underscores. An entry with fewer fields than a branch
                    // indexes throws IndexOutOfRangeException, which the outer catch reports as a
                    // failure. For example, "FTTH2018UTY_XX_64_XX" on a 64-bit OS matches the
                    // utility branch for any model and language.
                    String[] fields = subNode.InnerText.Split('_');
                    if (fields[0] == "FTTH2018UTY" && utility_.isChecked == false)
                    {
                        // XX in a compared field matches every value.
                        if ((fields[1] == targetModelName || fields[1] == "XX")
                            && (fields[2] == machineType || fields[2] == "XX")
                            && (fields[3] == language || fields[3] == "XX"))
                        {
                            StInstallationPackageInfo info = new StInstallationPackageInfo();
                            info.ParseXML(node, nameSpaceManager);
                            info.rawFileImage = null;
                            info.isChecked = true;

                            // The utility path gains a subfolder, DotNet4x/ or DotNet35/, chosen
                            // by InstallationManager.IsDotNetVersion4x.
                            info.directory = info.directory + (InstallationManager.IsDotNetVersion4x() == false ? "DotNet35/" : "DotNet4x/");

                            {
                                // The new object is complete, with isChecked already true, before
                                // it replaces the shared reference, so a reader never sees a
                                // half-filled record.
                                lock (LockObj)
                                {
                                    utility_ = info;
                                }
                            }
                            
                            InformationReceived(info, Settings.Msg.internetConnectionConfirmed);
                        }
                    }
                    else if (fields[0] == "FTTH2018DCINST" && dcInstaller_.isChecked == false)
                    {
                        if ((fields[1] == targetModelName || fields[1] == "XX")
                            && (fields[2] == machineType || fields[2] == "XX")
                            && (fields[3] == language || fields[3] == "XX"))
                        {
                            StInstallationPackageInfo info = new StInstallationPackageInfo();
                            info.ParseXML(node, nameSpaceManager);
                            info.rawFileImage = null;
                            info.isChecked = true;

                            // Carries over the registry key that UpdateInformationOfInstalledApps
                            // found, because the replacement object is new.
                            info.uninstallAppKey = dcInstaller_.uninstallAppKey;

                            {
                                lock (LockObj)
                                {
                                    dcInstaller_ = info;
                                }
                            }

                            InformationReceived(info, Settings.Msg.internetConnectionConfirmed);
                        }
                    }
                    else if (fields[0] == "FJKUSBDV" && usbInstaller_.isChecked == false)
                    {
                        // Driver entries order their fields as kind, bit width, then model, and
                        // have no language check.
                        if (fields[1] == machineType || fields[1] == "XX")
                        {
                            if (fields[2] == targetModelName || fields[2] == "XX")
                            {
                                StInstallationPackageInfo info = new StInstallationPackageInfo();
                                info.ParseXML(node, nameSpaceManager);
                                info.rawFileImage = null;
                                info.isChecked = true;

                                info.uninstallAppKey = usbInstaller_.uninstallAppKey;

                                {
                                    lock (LockObj)
                                    {
                                        usbInstaller_ = info;
                                    }
                                }

                                InformationReceived(info, Settings.Msg.internetConnectionConfirmed);
                            }
                        }
                      }
                 }
            }
            catch (Exception _e)
            {
                // Any exception during loading or parsing reports one failure and skips the final
                // not-available check. Packages already swapped in stay as they are.
                InformationReceived(utility_, "Failed to receive information from the site");
                return;
              }

            // Only the utility and the DC installer are tested here, so a reply that matches just
            // the USB driver still reports Information not available.
            if (utility_.isChecked == false && dcInstaller_.isChecked == false)
            {
                // no target found
                InformationReceived(utility_, "Information not available");
            }
        }

        /// <summary>
        /// Treats null, empty text, or text that does not start with a digit as broken. Only the
        /// first character is checked, so "1.2" passes and "v1.2" fails.
        /// </summary>
        public bool IsVersionDataBroken(String version)
        {
            if ( version == null || version.Length <= 0)
            {
                return (true);
            }

            bool result = ("0123456789".IndexOf(version[0]) < 0);
            return(result);
        }
    }
}
