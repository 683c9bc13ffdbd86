namespace App.MultiSetting
{
    // ================================================================
    // イベント発行部です
    // ================================================================
    public partial class BlogExporter
    {
        // ログに表示するメッセージを発行します
        private void LogMessage(string message) {
            if (MessageLogged != null) { MessageLogged(message); }
        }

        // ページ取得中であることを発行します（count は再読込の回数）
        private void ReportFetching(int count, string url) {
            if (ProgressChanged != null) { ProgressChanged(count, url); }
        }

        // ページ取得が終わって処理中であることを発行します
        private void ReportFetched() {
            if (Finished != null) { Finished(); }
        }
    }
}
