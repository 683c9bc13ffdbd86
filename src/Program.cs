using System;
using System.Reflection;
using System.Windows.Forms;

[assembly: AssemblyTitle("BlogDataBackup")]
[assembly: AssemblyProduct("BlogDataBackup")]
[assembly: AssemblyCompany("KandaSystem")]
[assembly: AssemblyVersion("0.7.0.0")]
[assembly: AssemblyFileVersion("0.7.0.0")]

namespace App.MultiSetting {
    static class Program {
        // ================================================================
        // アプリケーションのエントリ ポイントです
        // ================================================================
        [STAThread]
        static void Main() {
            Application.Run(new BlogBackupForm(new BackupSettings()));
        }
    }
}
