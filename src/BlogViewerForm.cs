using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App.MultiSetting {
    // ================================================================
    // バックアップデータ（blog.txt）の簡易表示です
    // ================================================================
    public class BlogViewerForm : Form {
        // 保存ファイル名
        public string BlogFile;
        // 画像パス名（リンクに書き込んだ画像のパス）
        public string ImagePrefix;
        // エンコード（0:UTF-8, 1:EUC-JP, 2:Shift-JIS）
        public int EncodingIndex;
        // 記事ごとの { タイトル, 日付, カテゴリ, 本文 }
        private List<string[]> articles = new List<string[]>();
        private ListBox listBoxTitle = new ListBox();
        private TextBox textBoxBody = new TextBox();
        private PictureBox pictureBoxImage = new PictureBox();
        public BlogViewerForm() {
            SuspendLayout();
            listBoxTitle.Location = new Point(14, 14);
            listBoxTitle.Size = new Size(220, 520);
            listBoxTitle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            listBoxTitle.SelectedIndexChanged += new EventHandler(listBoxTitle_SelectedIndexChanged);
            textBoxBody.Location = new Point(244, 14);
            textBoxBody.Size = new Size(420, 300);
            textBoxBody.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxBody.Multiline = true;
            textBoxBody.ReadOnly = true;
            textBoxBody.ScrollBars = ScrollBars.Vertical;
            pictureBoxImage.Location = new Point(244, 324);
            pictureBoxImage.Size = new Size(420, 210);
            pictureBoxImage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(listBoxTitle);
            Controls.Add(textBoxBody);
            Controls.Add(pictureBoxImage);
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(678, 548);
            StartPosition = FormStartPosition.CenterParent;
            Text = "保存データ確認";
            ResumeLayout(false);
            Load += new EventHandler(BlogViewerForm_Load);
        }
        // ================================================================
        // 保存ファイルを記事（"--------" の行で終わる）に分けて一覧にします
        // ================================================================
        private void BlogViewerForm_Load(object sender, EventArgs e) {
            Encoding encoding = Encoding.UTF8;
            if (EncodingIndex == 1) { encoding = Encoding.GetEncoding(51932); }
            if (EncodingIndex == 2) { encoding = Encoding.GetEncoding(932); }
            string title = "", date = "", category = "";
            StringBuilder body = null;
            bool inBody = false;
            foreach (string line in File.ReadAllText(BlogFile, encoding).Replace("\r\n", "\n").Split('\n')) {
                if (line == "--------") {
                    articles.Add(new string[] { title, date, category, body == null ? "" : body.ToString() });
                    listBoxTitle.Items.Add(title);
                    title = date = category = "";
                    body = null;
                }
                else if (inBody) {
                    if (line == "-----") { inBody = false; } else { body.Append(line + "\r\n"); }
                }
                else if (line == "BODY:" && body == null) {
                    inBody = true;
                    body = new StringBuilder();
                }
                // コメントにも DATE: があるので最初のものだけを使う
                else if (line.StartsWith("TITLE: ") && title == "") { title = line.Substring(7); }
                else if (line.StartsWith("DATE: ") && date == "") { date = line.Substring(6); }
                else if (line.StartsWith("CATEGORY: ") && category == "") { category = line.Substring(10); }
            }
            if (listBoxTitle.Items.Count > 0) { listBoxTitle.SelectedIndex = 0; }
        }
        // ================================================================
        // 選んだ記事の本文と最初の画像を表示します
        // ================================================================
        private void listBoxTitle_SelectedIndexChanged(object sender, EventArgs e) {
            string[] article = articles[listBoxTitle.SelectedIndex];
            textBoxBody.Text = "DATE: " + article[1] + "\r\nCATEGORY: " + article[2] + "\r\n\r\n" + article[3];
            if (pictureBoxImage.Image != null) {
                pictureBoxImage.Image.Dispose();
                pictureBoxImage.Image = null;
            }
            // 画像はバックアップ時に blog.txt と同じフォルダに保存されている
            Match match = Regex.Match(article[3], "src=[\"']?" + Regex.Escape(ImagePrefix) + "([^\"'?> ]+)");
            if (match.Success) {
                string path = Path.Combine(Path.GetDirectoryName(BlogFile), match.Groups[1].Value);
                if (File.Exists(path)) { pictureBoxImage.Image = Image.FromFile(path); }
            }
        }
    }
}
