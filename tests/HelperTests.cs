/*
 * xUnit tests of helper routines: INI writing, reading and removal, unzipping, the settings round
 * trip, the Shuffle block coding and the two ways of trimming NUL characters. xUnit creates a new
 * instance for every test, so each one gets its own fresh folder from TestSetup.NewFolder, and
 * Dispose deletes that folder with everything in it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DCDL.Tests
{
    public class HelperTests : IDisposable
    {
        readonly string folder = TestSetup.NewFolder();

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void IniFileWriteReadAndRemove()
        {
            string ini = Path.Combine(folder, "setting.ini");
            MFunction.PutIniFile("Update", "Url", "http://127.0.0.1/a", ini);
            MFunction.PutIniFile("Update", "Model", "31", ini);
            MFunction.PutIniFile("Other", "Model", "41", ini);
            MFunction.PutIniFile("update", "url", "http://127.0.0.1/b", ini);

            // The lowercase write above replaced the first URL, so section and key names are
            // expected to match regardless of case.
            Assert.Equal("http://127.0.0.1/b", MFunction.GetIniFile("Update", "Url", "none", ini));
            Assert.Equal("41", MFunction.GetIniFile("Other", "Model", "none", ini));
            Assert.Equal("none", MFunction.GetIniFile("Update", "Missing", "none", ini));

            // A null value removes just that key, while the other key in the same section stays.
            MFunction.PutIniFile("Update", "Url", null, ini);
            Assert.Equal("none", MFunction.GetIniFile("Update", "Url", "none", ini));
            Assert.Equal("31", MFunction.GetIniFile("Update", "Model", "none", ini));

            // A null key removes the whole section, and the other section is left untouched.
            MFunction.PutIniFile("Update", null, null, ini);
            Assert.Equal("none", MFunction.GetIniFile("Update", "Model", "none", ini));
            Assert.Equal("41", MFunction.GetIniFile("Other", "Model", "none", ini));
        }

        [Fact]
        public void UnzipIntoTheFolderGivenOrBesideTheArchive()
        {
            // Function.Unzip starts cscript in "<exe folder>\", a name that needs a link here (README).
            string exeFolder = Path.GetDirectoryName(Application.ExecutablePath);
            // On a Unix file system the backslash is an ordinary character, so the link name ends
            // with a literal backslash; -sfn replaces a link left by an earlier run instead of
            // failing.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ln", "-sfn net48 \"" + exeFolder + "\\\\\"") { UseShellExecute = false }).WaitForExit();
            string archive = Path.Combine(folder, "manual.zip");
            // The entry sits in a subfolder, so Unzip has to recreate folders as well as files.
            using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("SPLICER/S31_ENG_1.0.pdf").Open()))
                writer.Write("manual");

            Function.Unzip(archive, Path.Combine(folder, "out"));
            Assert.Equal("manual", File.ReadAllText(Path.Combine(folder, "out/SPLICER/S31_ENG_1.0.pdf")));

            // With a null destination the archive is extracted into its own folder.
            Function.Unzip(archive, null);
            Assert.Equal("manual", File.ReadAllText(Path.Combine(folder, "SPLICER/S31_ENG_1.0.pdf")));
        }

        [Fact]
        public void SettingsSaveThenLoadGivesTheSameValues()
        {
            // Load reads the file in the parent of the exe's folder; Save writes it into folderTop.
            string top = Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath));
            string original = File.ReadAllText(Path.Combine(top, "Properties.txt"));
            // The bracket in rootUrl checks that a value containing the closing character of a
            // section header survives the round trip.
            Settings.SettingItemType saved = new Settings.SettingItemType { folderTop = top, language = "JPN", rootUrl = "http://127.0.0.1:1/x]y", targetModelName = "31" };
            Settings.SettingItemType loaded = new Settings.SettingItemType();
            try
            {
                saved.Save();
                loaded.Load();
            }
            finally
            {
                // The real Properties.txt is restored even when Save or Load throws.
                File.WriteAllText(Path.Combine(top, "Properties.txt"), original);
            }

            // Every public property is compared; a null in the saved object must come back as an
            // empty string.
            foreach (var property in typeof(Settings.SettingItemType).GetProperties())
                Assert.Equal((string)property.GetValue(saved, null) ?? "", (string)property.GetValue(loaded, null));
        }

        [Fact]
        public void ShuffleDecodeUndoesEncodeAndKeepsTheTail()
        {
            // shuffleTable is static shared state, so the current table is kept and put back in
            // finally.
            int[] table = Shuffle.GetTable();
            try
            {
                // A real permutation: reversed blocks.
                Shuffle.shuffleTable = Enumerable.Range(0, 256).Reverse().ToArray();
                // 600 bytes make two full 256-byte blocks (512 bytes) plus an 88-byte tail.
                byte[] source = Enumerable.Range(0, 600).Select(i => (byte)(i * 7)).ToArray();

                byte[] encoded = Shuffle.Encode(source);

                // With the reversed table, position i in a block goes to 255 - i, so source[0]
                // lands at encoded[255].
                Assert.Equal(source[0], encoded[255]);
                // The 88 bytes after the two full blocks are not shuffled.
                Assert.Equal(source.Skip(512), encoded.Skip(512));
                Assert.Equal(source, Shuffle.Decode(encoded));
            }
            finally
            {
                Shuffle.shuffleTable = table;
            }
        }

        [Fact]
        public void TrimNullRemovesOrCuts()
        {
            // TrimNullA drops every NUL and keeps the rest, while TrimNullB cuts the string at the
            // first NUL and leaves a string without NULs unchanged.
            Assert.Equal("ABCD", Function.TrimNullA("AB\0CD\0"));
            Assert.Equal("AB", Function.TrimNullB("AB\0CD"));
            Assert.Equal("ABCD", Function.TrimNullB("ABCD"));
        }
    }
}
