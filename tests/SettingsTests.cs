/*
 * Checks BackupSettings against two stores in the per-user settings folder: the Setting.INI text
 * file and the bdbdat.bin usage history. The settings tests either write raw lines through Load or
 * save with one instance and load with another, then compare all the properties at once as an
 * object array. The history tests start from the installed bdbdat.bin and call LoadHistory before
 * RegisterEntry or IsEntryAllowed. They read or age the private slot arrays through Get. Each test
 * relies on TestBase having emptied the settings folder first.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace App.MultiSetting.Tests {
    // ================================================================
    // 設定ファイル（Setting.INI）と利用履歴（bdbdat.bin）の規則
    // ================================================================
    [TestFixture]
    public class SettingsTests : TestBase {
        /// <summary>
        /// Writes the given lines as Setting.INI and returns a fresh instance loaded from them; the
        /// folder is created here because SetUp deletes it before each test.
        /// </summary>
        private static BackupSettings Load(params string[] lines) {
            Directory.CreateDirectory(SettingsFolder);
            File.WriteAllLines(SettingsFolder + "/Setting.INI", lines);
            BackupSettings settings = new BackupSettings();
            settings.LoadSettings();
            return settings;
        }

        [Test]
        public void SavedSettingsLoadBack() {
            BackupSettings saved = new BackupSettings();
            // Every value is non-zero and the id is non-ASCII, so a property that is not saved, or
            // that reads back as its default, fails the comparison.
            saved.BlogType = 1; saved.BlogId = "ショップ"; saved.OutputFolder = OutputFolder; saved.ImagePrefix = "img/";
            saved.ExportFormat = 2; saved.DateSource = 1; saved.SortOrder = 1; saved.PostStatus = 1; saved.RelativeImageMode = 1;
            saved.SaveSettings();
            BackupSettings loaded = new BackupSettings();
            loaded.LoadSettings();
            Assert.AreEqual(new object[] { 1, "ショップ", OutputFolder, "img/", 2, 1, 1, 1, 1 },
                new object[] { loaded.BlogType, loaded.BlogId, loaded.OutputFolder, loaded.ImagePrefix, loaded.ExportFormat,
                    loaded.DateSource, loaded.SortOrder, loaded.PostStatus, loaded.RelativeImageMode });
        }

        [Test]
        public void OlderLayoutsLoadAsTheirLineCountSays() {
            // Four lines carry no BlogType line: they map to id, output and image, BlogType stays
            // 0, and the fourth line "x" does not become ExportFormat.
            BackupSettings four = Load("id4", "out4", "img4", "x");
            Assert.AreEqual(new object[] { 0, "id4", "out4", "img4", 0 }, new object[] { four.BlogType, four.BlogId, four.OutputFolder, four.ImagePrefix, four.ExportFormat });
            // Five lines start with BlogType; SortOrder, which is absent from that layout, reads
            // 0.
            BackupSettings five = Load("1", "id5", "out5", "img5", "2");
            Assert.AreEqual(new object[] { 1, "id5", 2, 0 }, new object[] { five.BlogType, five.BlogId, five.ExportFormat, five.SortOrder });
            // 8行の形式では BlogType は 0 だけを受け付ける
            BackupSettings eight = Load("1", "id8", "out8", "img8", "1", "1", "1", "1");
            Assert.AreEqual(new object[] { 0, "id8", 1, 1, 1, 1, 0 }, new object[] { eight.BlogType, eight.BlogId, eight.ExportFormat, eight.DateSource, eight.SortOrder, eight.PostStatus, eight.RelativeImageMode });
        }

        [Test]
        public void ValueOutOfRangeReadsAsZero() {
            // Nine lines where each numeric value is just outside its accepted range or is not a
            // number ("x"); each such property must read 0.
            BackupSettings settings = Load("2", "id", "out", "img", "3", "-1", "x", "9", "2");
            Assert.AreEqual(new object[] { 0, 0, 0, 0, 0, 0 }, new object[] { settings.BlogType, settings.ExportFormat, settings.DateSource, settings.SortOrder, settings.PostStatus, settings.RelativeImageMode });
        }

        [Test]
        public void FourthNewIdWithinSevenDaysIsRefusedAndNothingSaved() {
            InstallHistory();
            BackupSettings settings = new BackupSettings();
            Assert.IsTrue(settings.LoadHistory());
            Assert.IsTrue(settings.RegisterEntry(0, "a", false));
            Assert.IsTrue(settings.RegisterEntry(1, "b", false));
            Assert.IsTrue(settings.RegisterEntry(0, "c", false));
            // Snapshot of the history file, so the refused registration below can be shown to
            // write nothing.
            byte[] before = File.ReadAllBytes(SettingsFolder + "/bdbdat.bin");
            Assert.IsFalse(settings.IsEntryAllowed(0, "d"));
            Assert.IsFalse(settings.RegisterEntry(0, "d", false));
            Assert.AreEqual(before, File.ReadAllBytes(SettingsFolder + "/bdbdat.bin"));
            // 同じIDとブログタイプは何度でも使え、時刻が更新されるだけ
            Assert.IsTrue(settings.RegisterEntry(1, "b", false));
            // Refused because "a" was registered under blog type 0; the id and the blog type are
            // matched as a pair.
            Assert.IsFalse(settings.RegisterEntry(1, "a", false));
        }

        [Test]
        public void HistorySurvivesReloadAndOldSlotIsReused() {
            InstallHistory();
            BackupSettings settings = new BackupSettings();
            settings.LoadHistory();
            settings.RegisterEntry(0, "a", false);
            settings.RegisterEntry(0, "b", false);
            settings.RegisterEntry(0, "c", false);
            // A second instance reads only the file, so the three registrations must have been
            // saved by RegisterEntry.
            BackupSettings reloaded = new BackupSettings();
            Assert.IsTrue(reloaded.LoadHistory());
            Assert.IsTrue(reloaded.IsEntryAllowed(0, "b"));
            Assert.IsFalse(reloaded.IsEntryAllowed(0, "d"));
            // 7日より前に使った枠は新しいIDに使われる
            Get<DateTime[]>(reloaded, "historyTimes")[1] = DateTime.Now.AddDays(-8);
            Assert.IsTrue(reloaded.RegisterEntry(0, "d", false));
            Assert.AreEqual(new[] { "a", "d", "c" }, Get<string[]>(reloaded, "historyNames"));
        }

        [Test]
        public void MissingOrDamagedHistoryFailsToLoad() {
            // SetUp removed the settings folder, so loading fails when no history file is
            // installed.
            Assert.IsFalse(new BackupSettings().LoadHistory());
            InstallHistory();
            byte[] data = File.ReadAllBytes(SettingsFolder + "/bdbdat.bin");
            // Truncates the installed file to its first three bytes.
            File.WriteAllBytes(SettingsFolder + "/bdbdat.bin", new byte[] { data[0], data[1], data[2] });
            Assert.IsFalse(new BackupSettings().LoadHistory());
        }
    }
}
