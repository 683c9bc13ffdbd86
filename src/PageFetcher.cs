using System;
using System.Net;
using System.Text;

namespace App.MultiSetting
{
    // ================================================================
    // ブログのページと画像を取得します
    // ================================================================
    public static class PageFetcher
    {
        // 環境変数 BLOG_SITE_URL があれば、URLのスキームとホストをそれに置き換える
        private static string MapUrl(string url) {
            string site = Environment.GetEnvironmentVariable("BLOG_SITE_URL");
            if (string.IsNullOrEmpty(site)) { return url; }
            return site.TrimEnd('/') + new Uri(url).PathAndQuery;
        }

        // ================================================================
        // ページの内容を返します（取得できなければ空文字）
        // ================================================================
        public static string DownloadPage(string url) {
            try {
                using (WebClient client = new WebClient()) {
                    client.Encoding = Encoding.UTF8;
                    return client.DownloadString(MapUrl(url));
                }
            } catch {
                return "";
            }
        }

        // ================================================================
        // ファイルを取得して path に保存します（失敗したら false）
        // ================================================================
        public static bool DownloadFile(string url, string path) {
            try {
                using (WebClient client = new WebClient()) {
                    client.DownloadFile(MapUrl(url), path);
                }
                return true;
            } catch {
                return false;
            }
        }
    }
}
