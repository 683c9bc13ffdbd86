using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace App.MultiSetting.Tests {
    // ================================================================
    // メイン画面（BlogBackupForm）から各機能を使う
    // ================================================================
    [TestFixture]
    public class FormTests : TestBase {
        private List<string> seen;

        [TearDown]
        public void CloseForms() {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) { form.Dispose(); }
        }

        // 起動時の案内に startup で、設定画面に setup で応答してメイン画面を開く
        private BlogBackupForm Open(DialogResult startup, Func<Form, DialogResult> setup) {
            BlogBackupForm form = new BlogBackupForm(new BackupSettings());
            seen = Answer(() => form.Show(), f => f is StartupDialog ? startup : setup(f));
            return form;
        }

        private BlogBackupForm Open() {
            return Open(DialogResult.OK, f => DialogResult.OK);
        }

        // 履歴をインストールしてメイン画面を開き、バックアップの項目を設定する
        private BlogBackupForm Prepare(int type, string id, int encoding) {
            InstallHistory();
            BlogBackupForm form = Open();
            Get<ComboBox>(form, "comboBoxBlogSelect").SelectedIndex = type;
            Get<TextBox>(form, "textBoxBlogID").Text = id;
            Get<TextBox>(form, "textBoxBakFolder").Text = OutputFolder;
            Get<TextBox>(form, "textBoxImgPas").Text = "pics";
            Get<ComboBox>(form, "comboBoxEncode").SelectedIndex = encoding;
            Get<DateTimePicker>(form, "dateTimePickerSDay").Value = new DateTime(2024, 4, 1);
            Get<DateTimePicker>(form, "dateTimePickerEDay").Value = new DateTime(2024, 5, 31);
            return form;
        }

        private static List<string> Start(BlogBackupForm form) {
            return Answer(() => Call(form, "StartBackup", false));
        }

        private void AssertNothingChanged() {
            Assert.IsFalse(File.Exists(SettingsFolder + "/Setting.INI"));
            Assert.AreEqual(File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + "bdbdat.bin"), File.ReadAllBytes(SettingsFolder + "/bdbdat.bin"));
            Assert.IsEmpty(Directory.GetFiles(OutputDir));
        }

        [Test]
        public void StartWithoutHistoryStopsWithReinstallMessage() {
            BlogBackupForm form = Open();
            Assert.AreEqual(new[] { "設定データにエラーがあります。再インストールしてください。" }, seen);
            Assert.IsFalse(form.Visible);
        }

        [Test]
        public void StartShowsTitleAndSavedSettings() {
            InstallHistory();
            BackupSettings saved = new BackupSettings();
            saved.BlogType = 1; saved.BlogId = "shopuser"; saved.OutputFolder = OutputFolder; saved.ImagePrefix = "pics/";
            saved.ExportFormat = 2; saved.DateSource = 1; saved.SortOrder = 1; saved.PostStatus = 1;
            saved.SaveSettings();
            BlogBackupForm form = Open();
            StringAssert.StartsWith("StartupDialog:", seen.Single());
            Assert.AreEqual("ブログデータバックアップ　 Ver.0.7.0", form.Text);
            Assert.AreEqual(new object[] { 1, "shopuser", OutputFolder, "pics/", 2, 1, 1, 1 }, new object[] {
                Get<ComboBox>(form, "comboBoxBlogSelect").SelectedIndex, Get<TextBox>(form, "textBoxBlogID").Text,
                Get<TextBox>(form, "textBoxBakFolder").Text, Get<TextBox>(form, "textBoxImgPas").Text,
                Get<ComboBox>(form, "comboBoxEncode").SelectedIndex, Get<ComboBox>(form, "comboBoxBlogDate").SelectedIndex,
                Get<ComboBox>(form, "comboBoxJunjo").SelectedIndex, Get<ComboBox>(form, "comboBoxBlogStatus").SelectedIndex });
        }

        [Test]
        public void SetupAtStartIsShownInMainWindow() {
            InstallHistory();
            BlogBackupForm form = Open(DialogResult.Retry, f => {
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "plazauser";
                boxes[1].Text = OutputDir;
                boxes[2].Text = "pics/";
                f.Controls.OfType<Button>().First(b => b.Text == "保存").PerformClick();
                return DialogResult.OK;
            });
            Assert.IsTrue(form.Visible);
            Assert.AreEqual(new[] { "plazauser", OutputFolder, "pics/" }, new[] {
                Get<TextBox>(form, "textBoxBlogID").Text, Get<TextBox>(form, "textBoxBakFolder").Text, Get<TextBox>(form, "textBoxImgPas").Text });
        }

        [TestCase(DialogResult.Cancel)]
        [TestCase(DialogResult.Retry)]
        public void QuitAtStartOrCancelledSetupClosesProgram(DialogResult startup) {
            InstallHistory();
            BlogBackupForm form = Open(startup, f => DialogResult.Cancel);
            Assert.IsFalse(form.Visible);
            Assert.IsFalse(File.Exists(SettingsFolder + "/Setting.INI"));
        }

        [Test]
        public void UrlLabelAndTooltipFollowIdAndType() {
            InstallHistory();
            BlogBackupForm form = Open();
            Label url = Get<Label>(form, "labelBlogUrl");
            TextBox id = Get<TextBox>(form, "textBoxBlogID");
            ComboBox type = Get<ComboBox>(form, "comboBoxBlogSelect");
            ToolTip tip = Get<ToolTip>(form, "toolTip1");
            id.Text = "abc";
            type.SelectedIndex = 1;
            Assert.AreEqual("https://shop.plaza.rakuten.co.jp/abc/", url.Text);
            Assert.AreEqual("https://shop.plaza.rakuten.co.jp/ に続く文字列です", tip.GetToolTip(id));
            type.SelectedIndex = 0;
            Assert.AreEqual("https://plaza.rakuten.co.jp/abc/", url.Text);
            Assert.AreEqual("https://plaza.rakuten.co.jp/ に続く文字列です", tip.GetToolTip(id));
            Assert.IsTrue(Get<Button>(form, "buttonStart").Enabled);
            id.Text = "";
            Assert.AreEqual("IDが空白です。", url.Text);
            Assert.IsFalse(Get<Button>(form, "buttonStart").Enabled);
        }

        [Test]
        public void FolderChangeAppendsSeparator() {
            InstallHistory();
            BlogBackupForm form = Open();
            Get<BackupSettings>(form, "settings").OutputFolder = OutputDir;
            Answer(() => Call(form, "buttonFolderChg_Click", null, EventArgs.Empty));
            Assert.AreEqual(OutputFolder, Get<TextBox>(form, "textBoxBakFolder").Text);
        }

        [Test]
        public void OrdinaryBlogBackupWritesChosenEncodingAndIsShownAtNextStart() {
            BlogBackupForm form = Prepare(0, "PlazaUser", 1);
            Assert.AreEqual(new[] { "ResultDialog:バックアップが完了しました。3件の記事を保存しました。|OK" }, Start(form));
            string blog = File.ReadAllText(Path.Combine(OutputDir, "blog.txt"), Encoding.GetEncoding(51932));
            StringAssert.Contains("AUTHOR: plazauser\n", blog);
            StringAssert.Contains("TITLE: お知らせ (2)\n", blog);
            StringAssert.Contains("<img src=\"pics/cat.png\" alt=\"猫\" />", blog);
            Assert.IsTrue(File.Exists(Path.Combine(OutputDir, "cat.png")));
            Assert.AreEqual(new[] { "plazauser", OutputFolder, "pics/", "1" }, File.ReadAllLines(Path.Combine(OutputDir, "view.txt")));
            form.Dispose();
            BlogBackupForm next = Open();
            Assert.AreEqual(new object[] { "plazauser", "pics/", 1 }, new object[] {
                Get<TextBox>(next, "textBoxBlogID").Text, Get<TextBox>(next, "textBoxImgPas").Text, Get<ComboBox>(next, "comboBoxEncode").SelectedIndex });
        }

        [Test]
        public void ShopBlogBackupWritesShiftJisAndReportsFailedImage() {
            BlogBackupForm form = Prepare(1, "shopuser", 2);
            Assert.AreEqual(new[] { "ResultDialog:バックアップが完了しました。2件の記事を保存しました。|OK" }, Start(form));
            StringAssert.Contains("TITLE: 臨時休業のお知らせ", File.ReadAllText(Path.Combine(OutputDir, "blog.txt"), Encoding.GetEncoding(932)));
            TextBox log = Get<TextBox>(form, "textBoxLog");
            StringAssert.Contains("画像取得で1個のファイルの取得に失敗しました。", log.Text);
            Assert.AreEqual(Color.Red, log.ForeColor);
        }

        [TestCase("textBoxBlogID", "", "ユーザーIDが設定されていません")]
        [TestCase("textBoxBlogID", "nobody", "指定のブログが見つかりません")]
        [TestCase("textBoxBakFolder", "", "保存先が指定されていません")]
        [TestCase("textBoxBakFolder", "/nonexistent\\", "保存先が見つかりません。再設定してください。")]
        [TestCase("textBoxImgPas", "", "画像パスが指定されていません")]
        [TestCase("dateTimePickerEDay", "2024/03/31", "保存終了日が保存開始日より前になっています。")]
        public void InputErrorShowsMessageAndChangesNothing(string control, string value, string message) {
            BlogBackupForm form = Prepare(0, "plazauser", 0);
            if (control.StartsWith("dateTimePicker")) {
                Get<DateTimePicker>(form, control).Value = DateTime.Parse(value);
            } else {
                Get<TextBox>(form, control).Text = value;
            }
            Assert.AreEqual(new[] { message }, Start(form));
            AssertNothingChanged();
        }

        [Test]
        public void BlogIsCheckedOverTls12() {
            BlogBackupForm form = Prepare(1, "nobody", 0);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
            Assert.AreEqual(new[] { "指定のブログが見つかりません" }, Start(form));
            Assert.AreEqual(SecurityProtocolType.Tls12, ServicePointManager.SecurityProtocol);
        }

        [Test]
        public void FourthBlogIdInAWeekIsRefused() {
            BlogBackupForm form = Prepare(0, "plazauser", 0);
            BackupSettings history = new BackupSettings();
            history.LoadHistory();
            history.RegisterEntry(1, "a", false);
            history.RegisterEntry(1, "b", false);
            history.RegisterEntry(1, "c", false);
            byte[] before = File.ReadAllBytes(SettingsFolder + "/bdbdat.bin");
            Get<BackupSettings>(form, "settings").LoadHistory();
            Assert.AreEqual(new[] { "ユーザー数制限を超えたので\r\nこのユーザーIDは取得で出来ません" }, Start(form));
            Assert.AreEqual(before, File.ReadAllBytes(SettingsFolder + "/bdbdat.bin"));
            Assert.IsFalse(File.Exists(SettingsFolder + "/Setting.INI"));
        }

        [Test]
        public void CancelStopsRunningBackup() {
            BlogBackupForm form = Prepare(0, "plazauser", 0);
            Get<DateTimePicker>(form, "dateTimePickerSDay").Value = new DateTime(2010, 1, 1);
            Button cancel = Get<Button>(form, "buttonCANCEL");
            TextBox log = Get<TextBox>(form, "textBoxLog");
            // 最初の記事を取得したあとで中断する
            List<string> result = Answer(() => Call(form, "StartBackup", false), f => DialogResult.OK, () => {
                if (cancel.Enabled && log.Text.Contains("OK")) { cancel.PerformClick(); }
            });
            Assert.AreEqual(new[] { "ResultDialog:バックアップを中断しました。|OK" }, result);
            Assert.IsFalse(File.Exists(Path.Combine(OutputDir, "blog.txt")));
        }

        // 保存データ確認でファイルを選び、表示画面を answer で調べる
        private List<string> View(BlogBackupForm form, string file, Func<Form, DialogResult> answer) {
            return Answer(() => Call(form, "buttonViewCheck_Click", null, EventArgs.Empty), f => {
                if (f is BlogViewerForm) { return answer(f); }
                ComboBox name = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name == null) { return DialogResult.OK; }
                name.Text = file;
                f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                return f.DialogResult;
            });
        }

        [Test]
        public void SavedBackupIsShownInItsEncoding() {
            BlogBackupForm form = Prepare(0, "plazauser", 2);
            Start(form);
            Get<ComboBox>(form, "comboBoxEncode").SelectedIndex = 0;
            object[] shown = null;
            View(form, Path.Combine(OutputDir, "blog.txt"), f => {
                ListBox titles = f.Controls.OfType<ListBox>().Single();
                titles.SelectedIndex = 2;
                shown = new object[] { string.Join("|", titles.Items.Cast<string>()), f.Controls.OfType<TextBox>().Single().Text,
                    f.Controls.OfType<PictureBox>().Single().Image.Size };
                return DialogResult.OK;
            });
            Assert.AreEqual("お知らせ|お知らせ (2)|春の散歩", shown[0]);
            StringAssert.StartsWith("DATE: 04/20/2024 10:00:00\r\nCATEGORY: 日記\r\n", (string)shown[1]);
            StringAssert.Contains("近所の公園を散歩しました。", (string)shown[1]);
            Assert.AreEqual(new Size(120, 90), shown[2]);
        }

        [Test]
        public void BackupWithoutViewParametersIsNotShown() {
            InstallHistory();
            BlogBackupForm form = Open();
            File.WriteAllText(Path.Combine(OutputDir, "blog.txt"), "");
            Assert.AreEqual("表示用のパラメータファイルが見つかりません。", View(form, Path.Combine(OutputDir, "blog.txt"), f => DialogResult.OK).Last());
        }

        // name の窓（ボタン）が表示されるのを待って xdotool でクリックする（窓の名前は UTF-8 の _NET_WM_NAME で比べる）
        private static void Click(string name) {
            ProcessStartInfo info = new ProcessStartInfo("sh", "-c 'for i in $(seq 150); do for w in $(xdotool search --onlyvisible --name .); do "
                + "[ \"$(xdotool getwindowname $w)\" = \"$NAME\" ] && exec xdotool mousemove --window $w 5 5 click 1; done; sleep 0.2; done; exit 1'");
            info.UseShellExecute = false;
            info.EnvironmentVariables["NAME"] = name;
            using (Process xdotool = Process.Start(info)) {
                xdotool.WaitForExit();
                Assert.AreEqual(0, xdotool.ExitCode, name);
            }
        }

        [Test]
        public void HelpHandsManualToSystemOpener() {
            InstallHistory();
            // システムの xdg-open の代わりに、渡されたファイル名を記録するスクリプトを置く
            string opened = Path.Combine(OutputDir, "opened.txt");
            File.WriteAllText(Path.Combine(OutputDir, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            Process.Start("chmod", "+x " + Path.Combine(OutputDir, "xdg-open")).WaitForExit();
            ProcessStartInfo info = new ProcessStartInfo("mono", AppDomain.CurrentDomain.BaseDirectory + "BlogDataBackup.exe");
            info.UseShellExecute = false;
            info.EnvironmentVariables["PATH"] = OutputDir + ":" + info.EnvironmentVariables["PATH"];
            using (Process program = Process.Start(info)) {
                try {
                    Click("開始");
                    Click("ヘルプ");
                    for (int wait = 0; wait < 100 && !File.Exists(opened); wait++) { System.Threading.Thread.Sleep(200); }
                } finally {
                    program.Kill();
                }
            }
            Assert.AreEqual(AppDomain.CurrentDomain.BaseDirectory + "BlogDataBackup.pdf\n", File.ReadAllText(opened));
        }
    }
}
