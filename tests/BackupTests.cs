using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace App.MultiSetting.Tests {
    // ================================================================
    // ブログ取得（PlazaBlogBackup / BlogExporter）をブログサイトの代役に対して実行する
    // ================================================================
    [TestFixture]
    public class BackupTests : TestBase {
        private BackupSettings Settings(string id, string start, string end) {
            BackupSettings settings = new BackupSettings();
            settings.BlogId = id;
            settings.OutputFolder = OutputFolder;
            settings.ImagePrefix = "img/";
            settings.StartDate = DateTime.Parse(start);
            settings.EndDate = DateTime.Parse(end);
            return settings;
        }

        private static List<string> Lines(BlogExporter exporter, string key) {
            return exporter.Output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(key)).ToList();
        }

        [Test]
        public void OrdinaryBlogIsBackedUpNewestFirst() {
            PlazaBlogBackup backup = new PlazaBlogBackup(Settings("plazauser", "2024/04/01", "2024/05/31"));
            Assert.IsTrue(backup.ExportBlog());
            Assert.AreEqual(3, backup.ExportedCount);
            Assert.AreEqual(new[] { "TITLE: お知らせ", "TITLE: お知らせ (2)", "TITLE: 春の散歩" }, Lines(backup, "TITLE: "));
            Assert.AreEqual("DATE: 05/10/2024 12:00:00", Lines(backup, "DATE: ")[0]);
            Assert.AreEqual(3, Lines(backup, "STATUS: Draft").Count);
            string output = backup.Output.ToString();
            StringAssert.Contains("<img src=\"img/cat.png\" alt=\"猫\" />", output);
            StringAssert.Contains("<img alt=\"花\" src=\"img/flower.png\"/>", output);
            StringAssert.Contains("AUTHOR: 友人\nURL: https://plaza.rakuten.co.jp/friend/\nDATE: 04/20/2024 21:30:00\nかわいい猫ですね。Cute!\n", output);
            StringAssert.Contains("\nおかえりなさい。また読みます。\n", output);
            // 絵文字画像（/ から始まる相対パス）は取得しない
            StringAssert.Contains("src=\"/image/emoji/smile.png\"", output);
            Assert.AreEqual(new[] { "cat.png", "flower.png" }, Directory.GetFiles(OutputDir).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }

        [Test]
        public void ShopBlogIsBackedUpOldestFirstAndKeepsUnfetchedImage() {
            BackupSettings settings = Settings("shopuser", "2024/04/01", "2024/05/31");
            settings.SortOrder = 1;
            settings.PostStatus = 1;
            BlogExporter exporter = new BlogExporter(settings);
            Assert.IsTrue(exporter.ExportBlog());
            Assert.AreEqual(new[] { "TITLE: 新商品のご案内", "TITLE: 臨時休業のお知らせ" }, Lines(exporter, "TITLE: "));
            Assert.AreEqual(new[] { "CATEGORY: 商品紹介", "CATEGORY: 未分類" }, Lines(exporter, "CATEGORY: "));
            Assert.AreEqual(2, Lines(exporter, "STATUS: Publish").Count);
            string output = exporter.Output.ToString();
            StringAssert.Contains("src=\"img/flower.png\">", output);
            StringAssert.Contains("URL: https://shop.plaza.rakuten.co.jp/customer/", output);
            // 取得できない画像は数えられ、リンクは元のまま
            Assert.AreEqual(1, exporter.FailedImageCount);
            StringAssert.Contains("src=\"https://image.space.rakuten.co.jp/shopuser/gone.png\"", output);
        }

        [Test]
        public void PeriodLimitsArticlesByDay() {
            PlazaBlogBackup from = new PlazaBlogBackup(Settings("plazauser", "2024/05/04", "2024/06/30"));
            Assert.IsTrue(from.ExportBlog());
            Assert.AreEqual(new[] { "TITLE: お知らせ" }, Lines(from, "TITLE: "));
            PlazaBlogBackup until = new PlazaBlogBackup(Settings("plazauser", "2024/03/01", "2024/05/03"));
            Assert.IsTrue(until.ExportBlog());
            Assert.AreEqual(new[] { "TITLE: お知らせ", "TITLE: 春の散歩" }, Lines(until, "TITLE: "));
        }

        [Test]
        public void LastUpdateIsUsedAsDateWhenChosen() {
            BackupSettings plaza = Settings("plazauser", "2024/05/10", "2024/05/10");
            plaza.DateSource = 1;
            PlazaBlogBackup backup = new PlazaBlogBackup(plaza);
            backup.ExportBlog();
            Assert.AreEqual("DATE: 05/12/2024 18:45:00", Lines(backup, "DATE: ")[0]);
            BackupSettings shop = Settings("shopuser", "2024/04/15", "2024/04/15");
            shop.DateSource = 1;
            BlogExporter exporter = new BlogExporter(shop);
            exporter.ExportBlog();
            Assert.AreEqual("DATE: 04/16/2024 11:00:00", Lines(exporter, "DATE: ")[0]);
        }

        [Test]
        public void RelativeImagesAreFetchedOnlyWhenChosen() {
            BackupSettings settings = Settings("plazauser", "2024/05/10", "2024/05/10");
            settings.RelativeImageMode = 1;
            PlazaBlogBackup backup = new PlazaBlogBackup(settings);
            backup.ExportBlog();
            // 拡張子のない画像は取得せず、続く画像は取得する
            StringAssert.Contains("<img src=\"/image/emoji/wink\" alt=\"ウインク\" /><img src=\"img/smile.png\" alt=\"笑顔\" />", backup.Output.ToString());
            Assert.IsTrue(File.Exists(Path.Combine(OutputDir, "smile.png")));
        }

        [Test]
        public void UnknownBlogFails() {
            BlogExporter exporter = new BlogExporter(Settings("nobody", "2024/04/01", "2024/05/31"));
            bool result = true;
            List<string> seen = Answer(() => result = exporter.ExportBlog());
            Assert.IsFalse(result);
            Assert.AreEqual(new[] { "指定されたブログページが存在しません。" }, seen);
        }
    }
}
