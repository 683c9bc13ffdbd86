/*
 * Shared NUnit base for the settings tests. Each test gets an emptied per-user settings folder and
 * a fresh temporary output folder, which is deleted afterwards. Helpers install the shipped
 * history file and read private fields or call private methods by reflection. They also drive code
 * that opens modal dialogs: Answer runs an action while a timer finds each new modal form, records
 * its text and closes it with the chosen result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace App.MultiSetting.Tests {
    // ================================================================
    // テスト共通部: 設定フォルダの初期化、出力フォルダ、モーダルダイアログへの応答
    // ================================================================
    public class TestBase {
        /// <summary>
        /// Lets the reflection helpers reach private as well as public instance members.
        /// </summary>
        protected const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        // 出力フォルダ（プログラムと同じく末尾に \ を付けたもの）と、その実際のパス
        protected string OutputFolder;
        protected string OutputDir;

        protected static string SettingsFolder {
            // The real per-user location under LocalApplicationData, not a test copy, so running
            // the tests wipes any settings stored there.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/KandaSystem/BlogDataBackup"; }
        }

        [SetUp]
        public void ResetFolders() {
            if (Directory.Exists(SettingsFolder)) { Directory.Delete(SettingsFolder, true); }
            // A new GUID-named folder under the temp path for each test, so outputs from different
            // tests never collide.
            OutputDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(OutputDir);
            OutputFolder = OutputDir + "\\";
        }

        [TearDown]
        public void RemoveOutput() {
            Directory.Delete(OutputDir, true);
        }

        // インストール手順と同じく、出荷時の履歴ファイルを置く
        protected static void InstallHistory() {
            Directory.CreateDirectory(SettingsFolder);
            // Overwrites any existing history with the bdbdat.bin beside the test assembly.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bdbdat.bin"), SettingsFolder + "/bdbdat.bin", true);
        }

        protected static T Get<T>(object target, string name) {
            // A name with no matching field makes GetField return null, and the call then throws
            // NullReferenceException.
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        protected static void Call(object target, string name, params object[] args) {
            target.GetType().GetMethod(name, Any).Invoke(target, args);
        }

        // ダイアログの内容（メッセージボックスは本文、その他は表示中の文字列）
        protected static string Describe(Form form) {
            // Only forms declaring msgbox_text are described by that field; all others are
            // described by their type name and their control texts joined with "|".
            FieldInfo text = form.GetType().GetField("msgbox_text", Any);
            if (text != null) { return (string)text.GetValue(form); }
            return form.GetType().Name + ":" + string.Join("|", form.Controls.Cast<Control>().Select(c => c.Text));
        }

        // action の間に開いたモーダルダイアログを answer で閉じ、その内容を順に返す
        protected static List<string> Answer(Action action, Func<Form, DialogResult> answer, Action onTick = null) {
            List<string> seen = new List<string>();
            List<Form> handled = new List<Form>();
            // A Windows Forms timer ticks on the UI thread; while action blocks in a modal dialog,
            // that dialog's message loop keeps the ticks running.
            using (Timer timer = new Timer()) {
                timer.Interval = 50;
                timer.Tick += delegate {
                    if (onTick != null) { onTick(); }
                    // ToList copies OpenForms, since closing a form inside the loop changes the
                    // collection.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
                        // The handled list keeps a form from being answered twice while it is
                        // still closing.
                        if (!form.Modal || !form.Visible || handled.Contains(form)) { continue; }
                        handled.Add(form);
                        seen.Add(Describe(form));
                        // Setting DialogResult closes the modal form and returns that value to the
                        // code that showed it.
                        form.DialogResult = answer(form);
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        protected static List<string> Answer(Action action) {
            // Answers every dialog with OK.
            return Answer(action, form => DialogResult.OK);
        }
    }
}
