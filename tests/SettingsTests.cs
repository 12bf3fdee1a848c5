/*
 * Tests of the message table for each language and of saving settings without a folderTop.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace DCDL.Tests
{
    public class SettingsTests
    {
        [Theory]
        [InlineData("ENG", "Arial", "Install")]
        [InlineData("JPN", "Meiryo UI", "インストール")]
        [InlineData("chn", "Microsoft YaHei UI", "安装")]
        public void MessagesLoadInEachLanguage(string language, string font, string install)
        {
            Settings.Msg.Load(language);

            // Loading the messages also sets the static font name, and the lowercase "chn" shows
            // that language codes match regardless of case.
            Assert.Equal(font, Settings.fontName);
            Assert.Equal(install, Settings.Msg.buttonTitleC_Install);
            // Reflection walks every message property: each one must be non-empty and kept on a
            // single line.
            foreach (PropertyInfo property in typeof(Settings.MessageListClass).GetProperties())
            {
                string value = (string)property.GetValue(Settings.Msg, null);
                Assert.False(string.IsNullOrEmpty(value), property.Name);
                Assert.DoesNotContain("\r\n", value);
            }
        }

        [Fact]
        public void SaveWithoutFolderTopWritesTheLoadedFile()
        {
            TestSetup.LoadSettings("ENG");
            // The settings file sits in the parent of the test's base directory.
            string file = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../Properties.txt"));
            string before = File.ReadAllText(file), folderTop = Settings.Item.folderTop;
            try
            {
                Settings.Item.folderTop = null;
                Settings.Item.Save();
                // Even with folderTop set to null, Save writes a [folderTop] section header into
                // the file it loaded from.
                Assert.Contains("[folderTop]", File.ReadAllLines(file));
            }
            finally
            {
                // The original file and the static folderTop are put back even when an assertion
                // fails.
                File.WriteAllText(file, before);
                Settings.Item.folderTop = folderTop;
            }
        }
    }
}
