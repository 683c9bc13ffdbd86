/*
 * Scrapes a blog at SiteUrl month by month and builds one text export in Output, made of KEY:
 * value headers separated by ----- lines, with each article ending in a -------- line. ExportBlog
 * checks that the start month page exists and sets yyyyMMdd date filters. It then walks the months
 * from EndDate back to StartDate, or forward when SortOrder is 1, calling ExtractMonth for each.
 * ExtractMonth collects article links from the monthly list page and calls ExtractArticle on each
 * link. ExtractArticle slices the article page at fixed HTML markers, makes the title unique,
 * downloads images through ReplaceImageLinks and DownloadImage, and appends the article and its
 * comments. CancelRequested is checked between pages, and Application.DoEvents keeps the UI
 * responsive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App.MultiSetting
{
    // ================================================================
    // メイン部です
    // ================================================================
    public partial class BlogExporter
    {
        // ================================================================
        // 各イベントを定義
        // ================================================================
        public delegate void ProgressHandler(int count, string url);
        public delegate void FinishedHandler();
        public delegate void MessageHandler(string message);
        public delegate void ErrorHandler(string message);

        public event ProgressHandler ProgressChanged;
        public event FinishedHandler Finished;
        public event MessageHandler MessageLogged;
        public event ErrorHandler ErrorRaised;                         // ｴﾗｰ発生時に表示するﾒｯｾｰｼﾞを発行するｲﾍﾞﾝﾄ

        /// <summary>
        /// The exporter reads BlogId, the dates, OutputFolder, ImagePrefix, DateSource, SortOrder,
        /// PostStatus and RelativeImageMode from this object, and never writes to it.
        /// </summary>
        private BackupSettings settings;

        // ブログサイトのURL（楽天店長ブログ。通常の楽天ブログは PlazaBlogBackup が設定する）
        protected string SiteUrl = "https://shop.plaza.rakuten.co.jp";

        // フィルタ処理
        private long startFilter = 0;    // 取得期間の開始日
        /// <summary>
        /// Both filters hold dates as yyyyMMdd numbers; for example, 5 March 2020 becomes 20200305.
        /// A value of 0 turns a bound off, but ExportBlog sets both before any month is read.
        /// </summary>
        private long endFilter = 0;    // 末尾日付

        // クラスオブジェクト
        public StringBuilder Output;                 // 取得した記事内容
        /// <summary>
        /// ExportBlog resets this to 0. It goes up once for each article that reaches the end of
        /// ExtractArticle; articles dropped by the date filter or by a missing marker are not
        /// counted.
        /// </summary>
        public int ExportedCount;                      // 取得した記事の件数
        /// <summary>
        /// Checked between links, articles and months. A UI handler can set it during a run because
        /// the loops call Application.DoEvents.
        /// </summary>
        public bool CancelRequested = false;                  // 処理中断フラグ
        /// <summary>
        /// ExportBlog resets this to 0, and DownloadImage increments it after an image fails three
        /// attempts.
        /// </summary>
        public int FailedImageCount = 0;                       // 取得に失敗した画像数


        // この変数は、記事タイトルの重複チェックに利用するもの
        private List<string> titles = new List<string>();
        /// <summary>
        /// imageUrls and imageFileNames are parallel lists: the same index holds a downloaded URL
        /// and the file name it was saved under. AddImage appends to both together, and
        /// ClearImageLists empties both.
        /// </summary>
        private List<string> imageUrls = new List<string>();   // URL
        private List<string> imageFileNames = new List<string>();   // 保存ファイル名

        // ================================================================
        // ｺﾝｽﾄﾗｸﾀﾓｼﾞｭｰﾙ
        // ================================================================
        public BlogExporter(BackupSettings settings) {
            this.settings = settings;
        }

        /// <summary>
        /// Removes &amp;nbsp; entities and trims, then appends " (2)", " (3)" and so on until the
        /// title is not yet in titles. For example, a third "Diary" becomes "Diary (3)", because
        /// "Diary" and "Diary (2)" are already taken. The comparison is exact and case-sensitive,
        /// and the returned title is recorded so later duplicates see it.
        /// </summary>
        private string MakeUniqueTitle(string title) {
            // タイトルが重複する場合、もう一方に（連番）を付与

            // 受け取ったタイトル
            string result = title;

            // 余分な空白は削除している
            result = result.Replace("&nbsp;", "").Trim();

            // 付番前のタイトルのコピー
            string baseTitle = result;

            // 連番用のカウンター
            int number = 1;

            // リストを検索し、あれば同じ値があればもうインクリメントする
            while (titles.IndexOf(result) >= 0) {
                number++;
                result = baseTitle + " (" + number.ToString() + ")";
            }

            // タイトルを変更した場合 == 同名のタイトルがリストに存在し変数resultが書き換わっている
            if (result != baseTitle) {
                LogMessage("タイトルが重複しているので「" + result + "」に変更しました。\r\n");
            }

            titles.Add(result);

            // 返す値は付番後の値
            return result;
        }

        // ***************************************************************
        //   最終出力名のチェック処理
        // ***************************************************************
        private void ClearImageLists() {
            // ログ的に使用した変数を初期化したに過ぎない
            imageFileNames.Clear();
            imageUrls.Clear();
        }

        private void AddImage(string url, string fileName) {
            imageUrls.Add(url);
            imageFileNames.Add(fileName);
        }

        /// <summary>
        /// Exact, case-sensitive linear searches that return -1 when the value is absent.
        /// </summary>
        private int IndexOfImageUrl(string url) {
            return Array.IndexOf(imageUrls.ToArray(), url);
        }
        private int IndexOfImageFileName(string fileName) {
            return Array.IndexOf(imageFileNames.ToArray(), fileName);
        }

        /// <summary>
        /// Returns the local file name to put in the link, or an empty string when all three
        /// attempts fail. A URL already downloaded in this export reuses its recorded name without
        /// being fetched again.
        /// </summary>
        private string DownloadImage(string url) {
            int index = IndexOfImageUrl(url);
            if (index >= 0) {              // 重複しているので、、
                return imageFileNames[index];      // リストから同じURLのダウンロードファイル名を返す
            }
            // 重複していなかったので、、

            // ファイル名を作成して
            string fileName = url.Substring(url.LastIndexOf("/") + 1);
            if (fileName.IndexOf("=") > 0) {
                fileName = fileName.Substring(fileName.LastIndexOf("=") + 1);
            }

            // A name already used by a different URL gets (2), (3) and so on before its last dot;
            // for example, photo.jpg becomes photo(2).jpg. ReplaceImageLinks only passes URLs
            // ending in an image extension, so the name always has a dot to find.
            if (IndexOfImageFileName(fileName) >= 0) {          // ファイル名が既に使われていたら、、
                string candidate = fileName;
                int number = 2;
                while (true) {
                    candidate = fileName.Substring(0, fileName.LastIndexOf(".")) + "(" + number.ToString() + ")" + fileName.Substring(fileName.LastIndexOf("."));  // 重複回避
                    if (IndexOfImageFileName(candidate) < 0) { fileName = candidate; break; }  // 重複がなければそのファイル名を利用する
                    number++;
                }
            }

            // OutputFolder is joined directly to the name, so it needs a trailing path separator
            // for the file to land inside it.
            string path = settings.OutputFolder + fileName;
            // Tries up to three times. A false return or a WebException counts as a failure; other
            // exceptions propagate. Success records the URL and name and stops. After the third
            // failure, the failure count goes up and an empty name is returned so the caller keeps
            // the original link.
            for (int attempt = 0; attempt < 3; attempt++) {
                bool failed = false;
                try {
                    ReportFetching(attempt, url);         // 画像ファイルのページ取得
                    if (PageFetcher.DownloadFile(url, path)) {
                        ReportFetched();
                        AddImage(url, path.Substring(path.LastIndexOf("\\") + 1));
                        break;
                    }
                    failed = true;   // エラー発生中にフラグON
                } catch (System.Net.WebException) {
                    failed = true;   // エラー発生中にフラグON
                }
                if (failed && attempt == 2) {       // ダウンロードできなかったら
                    LogMessage("画像(" + url + ")の取得に失敗しました。URLを変更せずに続行します。\r\n");
                    fileName = "";            // URLを書き換えないことを示すためのフラグ
                    FailedImageCount++;
                }
            }
            return fileName;
        }

        // ================================================================
        //   指定されたタグ内のリンクをローカルにダウンロードしてリンク先を書き換えます(楽天系)
        // ================================================================
        private string ReplaceImageLinks(string body) {
            // start marks the current src value and end the position just after it. Each outer
            // pass resumes the <img search one character after the previous src start, and a
            // skipped tag resumes after its own src value, so the scan keeps moving forward.
            int start = 0;

            // リンク書き換えタイプが「書き換えしない」だったら処理を完了して本文を返す
            if (settings.ImagePrefix.Length == 0) { return body; }

            while (true) {
                int end = start + 1;
                string src = "";

                while (true) {
                    // キーワード「<img 」を検索する
                    start = body.ToLower().IndexOf("<img ", end);
                    if (start < 0) { return body; }

                    // キーワード「 src=」を探す
                    if ((start = body.ToLower().IndexOf(" src=", start)) < 0) { return body; }     // 最後のｷｰﾜｰﾄﾞを検索して終了。
                    start = start + 5; // 5文字分カウンターを進める（5とは " src="（src の前のｽﾍﾟｰｽを含む）
                    if (body.Substring(start, 1) == "\"" || body.Substring(start, 1) == "'") { start = start + 1; } // " よけてあげる
                    end = body.IndexOfAny(new char[] { ' ', '>' }, start);                       // src が最後の属性なら「>」まで
                    if (end < 0) { return body; }                                                // 検索に失敗。可能性あるの？
                    if (body.Substring(end - 1, 2) == "/>") { end = end - 1; }                   // 「/>」の「/」をよける
                    if (body.Substring(end - 1, 1) == "\"" || body.Substring(end - 1, 1) == "'") { end = end - 1; }   // ダメ。前の文字を見て " を排出する。
                    // A query string is cut off, so ".../photo.jpg?w=300" is checked and
                    // downloaded as ".../photo.jpg". The "?w=300" part stays in the body after the
                    // rewritten link.
                    int question = body.IndexOf("?", start);
                    if (question > 0 && question < end) { end = question; }

                    // <img *** /> の中にあるsrcをかき出し
                    src = body.Substring(start, end - start);

                    // An absolute http or https source must end in .jpeg, .jpg, .gif, .png or .svg
                    // (any case) to be downloaded. Any other source reaches continue, and the tag
                    // search moves on.
                    if ((src.IndexOf("http://") == 0 || src.IndexOf("https://") == 0)) {
                        if (src.Substring(src.Length - 1) != "/" && src.LastIndexOf(".") >= 0) {   // 「.」がなければ画像ではない
                            switch (src.Substring(src.LastIndexOf(".")).ToLower()) {
                                case ".jpeg":  // *.jpeg
                                case ".jpg":   // *.jpg
                                case ".gif":   // *.gif
                                case ".png":   // *.png
                                case ".svg":   // *.svg
                                    break;
                                default:
                                    continue;
                            }
                        } else { continue; }

                    } else if (settings.RelativeImageMode > 0) {
                        if (src.IndexOf("/") == 0) {
                            if (src.Substring(src.Length - 1) != "/" && src.LastIndexOf(".") >= 0) {
                                switch (src.Substring(src.LastIndexOf(".")).ToLower()) {
                                    case ".jpeg":  // *.jpeg
                                    case ".jpg":   // *.jpg
                                    case ".gif":   // *.gif
                                    case ".png":   // *.png
                                    case ".svg":   // *.svg
                                        break;
                                    default:
                                        continue;
                                }
                            } else { continue; }
                        } else { continue; }                       // これで探したリンク元が画像でなければ次を探す。
                        src = SiteUrl + src;
                    } else { continue; }
                    // Reached only for an accepted image, leaving start and end around the src
                    // text in body.
                    break;
                }

                // ダウンロードしてリンク書き換え必要なファイルに関してはダウンロードしてファイル名書き換え
                string fileName = DownloadImage(src);

                // リンク書き換えが成功したら
                if (fileName.Length > 0) {
                    body = body.Substring(0, start) + settings.ImagePrefix + fileName + body.Substring(end);
                }
            }
        }

        // ================================================================
        //   日付を整形します(パラメータ変換で全部処理するのは無謀)
        // ================================================================
        private string FormatCommentDate(string text) {
            // Full-width spaces become ASCII spaces first. The separator found then picks the
            // exact format: 年 for Japanese units, / or . for numeric dates, a space in the fourth
            // position for short English month names such as "Mar 5, 2020 01:02:03 PM", and full
            // month names otherwise. Text that fits none of these throws FormatException, which
            // nothing in this class catches. The result uses MM/dd/yyyy HH:mm:ss order.
            DateTime date;
            text = text.Replace("　", " ");

            // 時間は24時間表記に統一する（コメントの時刻を表示する形式で生成する）
            if (text.IndexOf("年") > 0) {
                date = DateTime.ParseExact(text, "yyyy'年'MM'月'dd'日' HH'時'mm'分'ss'秒'", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
            } else if (text.IndexOf("/") > 0) {
                date = DateTime.ParseExact(text, "yyyy'/'MM'/'dd HH':'mm':'ss", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
            } else if (text.IndexOf(".") > 0) {
                date = DateTime.ParseExact(text, "yyyy'.'MM'.'dd HH':'mm':'ss", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
            } else if (text.Substring(3, 1) == " ") {
                date = DateTime.ParseExact(text, "MMM d, yyyy hh':'mm':'ss tt", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
            } else {
                date = DateTime.ParseExact(text, "MMMM d, yyyy hh':'mm':'ss tt", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None);
            }
            return date.ToString("MM/dd/yyyy HH:mm:ss");
        }

        // ================================================================
        //   個別記事取得処理
        // ================================================================
        private void ExtractArticle(string url) {
            // Searches fixed HTML markers in order, each search starting from the previous
            // position. A missing marker before the output step logs an Error-n code and drops the
            // article without writing anything. Problems while reading comments log a [CEn] code
            // and only end the comment loop.
            int start, end, found;

            // 不要な記事をフィルタリングするフラグ
            long articleDate = long.Parse(url.Substring(url.Length - 13, 8));
            if (startFilter > 0 && articleDate < startFilter) { return; }
            if (endFilter > 0 && articleDate > endFilter) { return; }

            LogMessage(url + " --> ");

            ReportFetching(0, url);                              // ﾍﾟｰｼﾞ取得
            string page = PageFetcher.DownloadPage(url);                   // 記事ﾍﾟｰｼﾞ取得
            ReportFetched();

            // 投稿日時を記事日付とした
            start = page.IndexOf("<ul class=\"paging\">");    // Error ⇒ 記事の書き方が違う
            if (start < 0) { LogMessage("Error-1\r\n"); return; }
            start = page.IndexOf("<p class=\"posted\">", start);  // Error ⇒ 投稿日時の構造が違う
            if (start < 0) { LogMessage("Error-1.1\r\n"); return; }
            // 18 is the length of <p class="posted">, so start lands on the first character of the
            // date text.
            start = start + 18;
            end = page.IndexOf("<", start);                 // Error ⇒ 書き方は間違ってないが・
            if (end < 0) { LogMessage("Error-4\r\n"); return; }
            string date = page.Substring(start, end - start);            // ここに日付がある
            // For example, "2020/03/05 13:02" becomes "03/05/2020 13:02". A date shorter than ten
            // characters throws.
            date = date.Substring(5, 5) + "/" + date.Substring(0, 4) + date.Substring(10);    // yyyy/MM/dd → MM/dd/yyyy に変える

            // 記事かタイトル開始位置のﾏｰｶｰを取得する
            start = end;
            start = page.IndexOf("<h1 id=\"contentStart\">", start);    // Error ⇒ 記事タイトルの書式が違う
            if (start < 0) { LogMessage("Error-2\r\n"); return; }

            // The title is the whole line after the one holding the h1 marker, trimmed and
            // stripped of tags.
            start = page.IndexOf("\n", start);                    // Error ⇒ ソースの書式が変わったようだ。
            if (start < 0) { LogMessage("Error-3\r\n"); return; }
            start++;

            end = page.IndexOf("\n", start);
            if (end < 0) { LogMessage("Error-4\r\n"); return; }
            string title = page.Substring(start, end - start).Trim();  // タイトルをここに格納
            title = Regex.Replace(title, "<[^>]*>", "");         // タグを削除した
            title = MakeUniqueTitle(title);                                  // タイトルが重複する場合、もう一方に（連番）を付与
            // An article with no category link keeps the default category. The search starts after
            // the title line, so only links below the title count.
            string category = "未分類";
            found = page.IndexOf("diary/category?cate_id=", end); // カテゴリ用第一検索文字列
            if (found >= 0) {
                start = found;                                // 一旦ストック
                start = page.IndexOf(">", start);               // 記事カテゴリ用第二検索文字列
                if (start < 0) { LogMessage("Error-6\r\n"); return; }
                end = page.IndexOf("</a>", start);
                if (end < 0) { LogMessage("Error-7\r\n"); return; }

                // 記事のカテゴリをここに格納
                category = page.Substring(start + 1, end - start - 1);
            }

            // 記事本文開始位置のﾏｰｶｰを取得する
            start = page.ToLower().IndexOf("<div class=\"bodytext bodyblog\"", end);   // Error ⇒ 記事本文設置場所がない
            if (start < 0) { LogMessage("Error-8\r\n"); return; }
            start = page.IndexOf("\n", start);                    // Error ⇒ ソースの書式が変わったようだ。
            if (start < 0) { LogMessage("Error-9\r\n"); return; }
            start++;

            // 記事本文のﾏｰｶｰを取得する
            end = page.ToLower().IndexOf("<div class=\"trackingSblog\">".ToLower(), start);    // Error ⇒ 記事本文終了位置がみつからない
            if (end < 0) { LogMessage("Error-10\r\n"); return; }
            string body = page.Substring(start, end - start);            // 記事本文ストック
            body = body.Replace("<br />", "");
            body = body.Trim();                                 // ファイル冒頭部分のスペースを除外
            body = ReplaceImageLinks(body);                                    // タグ内のリンクをダウンロードしてリンク先を書き換え

            // 最終更新日の取得
            start = page.IndexOf("status", end);
            if (start < 0) {
                // statusは存在せず、最終更新日は指定位置にあり
                start = page.IndexOf("最終更新：", end);     // Error ⇒ 記事本文設置場所がない
                if (start < 0) { LogMessage("Error-11\r\n"); return; }
                start = page.IndexOf("\n", start);                // Error ⇒ ソースの書式が変わったようだ。
                if (start < 0) { LogMessage("Error-12\r\n"); return; }
                end = page.IndexOf("<", start + 2);             // Error ⇒ 記事本文終了位置がみつからない
                if (end < 0) { LogMessage("Error-13\r\n"); return; }
            } else {
                // statusは存在
                start = page.IndexOf("最終更新：", end);     // Error ⇒ 記事本文設置場所がない
                if (start < 0) { LogMessage("Error-11\r\n"); return; }
                start = page.IndexOf("：", start);                // Error ⇒ ソースの書式が変わったようだ。
                if (start < 0) { LogMessage("Error-14\r\n"); return; }
                start++;
                end = page.IndexOf("<", start + 2);             // Error ⇒ 記事本文終了位置がみつからない
                if (end < 0) { LogMessage("Error-15\r\n"); return; }
            }
            // 投稿日時に最終更新日時を使用する場合は、投稿日時と同じ形に変換して置き換える
            if (settings.DateSource == 1) {
                // Uses the same rearrangement as the posted date, so the update text must also
                // start with a ten-character yyyy/MM/dd date.
                string updated = page.Substring(start, end - start).Trim();
                date = updated.Substring(5, 5) + "/" + updated.Substring(0, 4) + updated.Substring(10);
            }


            // 記事の内容をｽﾄﾘﾝｸﾞﾋﾞﾙﾀﾞｰにｽﾄｯｸ（ファイルに書き込むのは最後にまとめて）
            Output.AppendLine("AUTHOR: " + settings.BlogId);
            // A PostStatus other than 0 or 1 writes no STATUS line.
            if (settings.PostStatus == 0) { Output.AppendLine("STATUS: Draft "); }
            if (settings.PostStatus == 1) { Output.AppendLine("STATUS: Publish"); }
            Output.AppendLine("DATE: " + date);
            Output.AppendLine("TITLE: " + title);
            Output.AppendLine("CATEGORY: " + category);
            Output.AppendLine("-----\r\nBODY:\r\n" + body);

            // コメントがあるか捜査
            end = page.ToLower().IndexOf("<h3 id=\"comment\">", end);

            // ***** コメントあり *****
            if (end > 0) {
                end = end + 1;
                while (true) {
                    // コメント日付（これがないと意味がない）
                    start = page.ToLower().IndexOf("<p class=\"posted\">", end);
                    if (start < 0) { break; }
                    start = start + 1;
                    start = page.IndexOf(">", start);
                    if (start < 0) { LogMessage("[CE8]"); break; }
                    start = start + 1;
                    end = page.IndexOf("</p>", start);
                    if (end < 0) { LogMessage("[CE8]"); break; }
                    // コメント日付を整形
                    string commentDate = page.Substring(start, end - start);
                    commentDate = FormatCommentDate(commentDate);

                    // コメント自身のﾀｲﾄﾙ
                    start = page.ToLower().IndexOf("<h4>", end);
                    if (start < 0) { LogMessage("[CE1]"); break; }
                    end = page.ToLower().IndexOf("</h4>", start + 2);
                    if (end < 0) { LogMessage("[CE2]"); break; }

                    // コメント投稿者の書き出し開始位置
                    start = page.ToLower().IndexOf("<p class=\"by\">", end);
                    if (start < 0) { LogMessage("[CE3]"); break; }
                    start = page.IndexOf(">", start) + 1;

                    // コメント投稿者
                    end = page.ToLower().IndexOf("</p>", start + 2);
                    if (end < 0) { LogMessage("[CE4]"); break; }
                    string commentAuthor = page.Substring(start, end - start);
                    commentAuthor = commentAuthor.Replace("\r", "");
                    commentAuthor = commentAuthor.Replace("\n", "");
                    commentAuthor = commentAuthor.Replace("</a>", "");
                    commentAuthor = commentAuthor.Trim();
                    // 投稿者へのリンクがあればURLとして取り出す
                    found = commentAuthor.IndexOf(SiteUrl + "/");
                    string commentUrl;
                    if (found > 0) {
                        commentUrl = commentAuthor.Substring(found, commentAuthor.IndexOf("\"", found) - found);
                        commentAuthor = commentAuthor.Substring(commentAuthor.IndexOf(">", found) + 1);
                        if (commentAuthor.IndexOf("<") >= 0) {
                            commentAuthor = commentAuthor.Substring(0, commentAuthor.IndexOf("<"));
                        }
                    } else {
                        commentUrl = "";
                    }

                    // コメント本文開始位置
                    start = page.ToLower().IndexOf("<div class=\"bodytext\">", end);
                    if (start < 0) { LogMessage("[CE5]"); break; }
                    start = page.IndexOf(">", start) + 1;

                    // コメント本文終了位置
                    found = page.ToLower().IndexOf("</div><!-- /div.eachcommenet -->", start + 2);
                    if (found < 0) { LogMessage("[CE6]"); break; }

                    // コメント本文
                    string commentBody = page.Substring(start, found - start);
                    commentBody = Regex.Replace(commentBody, "<br>", "", RegexOptions.IgnoreCase);                              // 不正な<br> は消してしまう

                    Output.AppendLine("-----");
                    Output.AppendLine("COMMENT:");
                    Output.AppendLine("AUTHOR: " + commentAuthor);
                    if (commentUrl.Length > 0) { Output.AppendLine("URL: " + commentUrl); }
                    Output.AppendLine("DATE: " + commentDate);
                    Output.AppendLine(commentBody);
                    end = found;
                }
            }

            // エクスポートしたヘッダーにはExtendedBody、Excerpt、Keywordsが必要らしい。


            // 最終出力
            Output.AppendLine("-----");
            Output.AppendLine("EXTENDED BODY:");
            Output.AppendLine("");
            Output.AppendLine("-----");
            Output.AppendLine("EXCERPT:");
            Output.AppendLine("");
            Output.AppendLine("-----");
            Output.AppendLine("KEYWORDS:");
            Output.AppendLine("");
            Output.AppendLine("-----");
            Output.AppendLine("");
            Output.AppendLine("");
            // This line marks the end of the article within Output.
            Output.AppendLine("--------");

            // ”記事”を抽出した
            ExportedCount++;

            LogMessage("OK\r\n");
        }

        // ================================================================
        //   記事の順番を管理し、個別記事取得の指示を出す(楽天用)
        // ================================================================
        private string ExtractMonth(string monthPath) {
            // Returns the collected article paths, one per line, and as a side effect extracts
            // each article into Output. A month outside the filters returns an empty string
            // without downloading anything.
            string result = "";
            int start, end;

            // 不要な記事をフィルタリングするフラグ
            long month = long.Parse(monthPath.Substring(monthPath.Length - 8)) / 100;
            if (startFilter > 0 && month < startFilter / 100) { return ""; }
            if (endFilter > 0 && month > endFilter / 100) { return ""; }

            ReportFetching(0, SiteUrl + monthPath);       // ﾍﾟｰｼﾞ取得
            string page = PageFetcher.DownloadPage(SiteUrl + monthPath);  // 記事ﾍﾟｰｼﾞ取得
            ReportFetched();


            // 月別一覧のパスから記事詳細URLの共通部分を作る
            string detailPrefix = monthPath.Substring(0, monthPath.Length - 11 - 9) + "detail";

            // 記事を新しい順（下から上）に取得する為、一度URLﾃﾞｰﾀをかき出しﾘｽﾄに格納
            List<string> articleUrls = new List<string>();

            // 記事リストの開始行検索
            start = page.IndexOf("class=\"odd\"");

            // 記事リストの開始行検索（開始行に記事がない場合）
            end = page.IndexOf("class=\"even\"");
            // When both the odd and even row markers are present, the earlier one is used.
            if (end >= 0 && end < start) { start = end; }    // 小さいほう採用（小さい方が確実に記事発見する）

            // 記事リストの開始行がなかったら飛ばす
            if (start > 0) {
                // 記事へのﾘﾝｸ（URL）をﾘｽﾄに格納する
                start = page.IndexOf(detailPrefix, start);
                while (start > 0) {
                    start = page.IndexOf(detailPrefix, start);    // 記事ﾘﾝｸ検索
                    if (start <= 0) { break; }
                    end = page.IndexOf("\"", start);  // 記事URLの最後を検索
                    if (end <= 0) { break; }
                    // Keeps only links ending in / that are longer than the bare prefix. After
                    // each row the search jumps to the next </TR>, so each table row adds at most
                    // one link.
                    if (page.Substring(end - 1, 1) == "/" && page.Substring(start, end - start) != detailPrefix) {
                        result = result + page.Substring(start, end - start) + "\r\n";
                        if (end - start < 20) { MessageBox.Show(page.Substring(start, end - start + 20), "注意"); }
                        articleUrls.Add(SiteUrl + page.Substring(start, end - start));
                    }

                    // 次の記事を探します
                    end = page.ToUpper().IndexOf("</TR>", end);
                    if (end < 0) { break; }
                    start = end + 2;
                    if (CancelRequested) { break; }
                    Application.DoEvents();
                }

                // 記事へのﾘﾝｸ（URL）がﾘｽﾄに格納されたので、ここでﾘｽﾄをめくって記事を取得する
                if (CancelRequested == false) {
                    // SortOrder 0 keeps the links in page order; any other value reverses them.
                    if (settings.SortOrder == 0) {
                        for (int index = 0; index < articleUrls.Count; index++) {
                            ExtractArticle(articleUrls[index]);
                            if (CancelRequested) { break; }
                        }
                    } else {
                        for (int index = articleUrls.Count - 1; index >= 0; index--) {
                            ExtractArticle(articleUrls[index]);
                            if (CancelRequested) { break; }
                        }
                    }
                }

                Application.DoEvents();
            } else {
                // 記事リストの開始ﾊﾟﾀｰﾝがなにも見つけられなかった場合（月に投稿が1件もない）
                Application.DoEvents();
            }
            return result;
        }

        // ================================================================
        //   記事取得メイン部
        // ================================================================
        public bool ExportBlog() {
            // Returns false when the start month page cannot be fetched or the run is cancelled,
            // and true when the month loop finishes. Exceptions from later pages are not caught
            // here.
            LogMessage("楽天ショップブログ(" + settings.BlogId + ")の取得を開始します。\r\n");
            ExportedCount = 0;

            // Clearing titles makes duplicate numbering restart for each export.
            titles.Clear();

            // ----- HTMLバージョン scraping -----
            try {
                // サイトにアクセスして開始月の記事一覧を読み込む
                ReportFetching(0, SiteUrl + "/" + settings.BlogId + "/backnumber/");
                string page = PageFetcher.DownloadPage(SiteUrl + "/" + settings.BlogId + "/diary/listMonthly/" + settings.StartDate.ToString("yyyyMM") + "01");
                ReportFetched();
                // An empty page is treated as a missing blog.
                if (page.Length == 0) {
                    LogMessage("【Error】指定されたブログページが存在しません。\r\n");
                    MessageBox.Show("指定されたブログページが存在しません。", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LogMessage("【Error】バックアップを中断します。\r\n");
                    return false;
                }
            } catch (System.Net.WebException) {
                LogMessage("【Error】指定されたブログページが存在しません。\r\n");
                MessageBox.Show("指定されたブログページが存在しません。", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogMessage("【Error】バックアップを中断します。\r\n");
                return false;
            }


            // For example, 5 March 2020 gives 2020*10000 + 3*100 + 5 = 20200305.
            startFilter = settings.StartDate.Year * 10000 + settings.StartDate.Month * 100 + settings.StartDate.Day;    // 取得期間の開始日（フィルタのため）
            endFilter = settings.EndDate.Year * 10000 + settings.EndDate.Month * 100 + settings.EndDate.Day;    // 取得期間の終了日（フィルタのため）
            Output = new StringBuilder();
            ClearImageLists();                                       // 変数の初期化

            CancelRequested = false;
            string list = "";
            FailedImageCount = 0;


            // 2008.4からサイトが新しくなり、記事一覧からUPDATEが取れなくなった。ので、HTMLを取得する形式に変更
            string monthlyPath = "/" + settings.BlogId + "/diary/listMonthly/";            // listMonthly/yyyymmdd
            ReportFetching(0, SiteUrl + monthlyPath);               // ページ取得
            PageFetcher.DownloadPage(SiteUrl + monthlyPath + settings.StartDate.ToString("yyyyMM") + "01");
            ReportFetched();

            DateTime endDate = settings.EndDate, startDate = settings.StartDate;    // いちいち構造体を持ち回らないように
            // By default the walk goes from the end month back to the start month. SortOrder 1
            // swaps the bounds and walks forward.
            int year = endDate.Year, month = endDate.Month, lastYear = startDate.Year, lastMonth = startDate.Month;   // いちいち構造体を持ち回らないように
            if (settings.SortOrder == 1) {   // 取得開始月と終了月を入れ替えておく
                year = startDate.Year; month = startDate.Month; lastYear = endDate.Year; lastMonth = endDate.Month;
            }
            while (true) {
                // 無限ループ回避策
                if ((settings.SortOrder == 0 && (year * 100 + month) < (lastYear * 100 + lastMonth)) || (settings.SortOrder == 1 && (year * 100 + month) > (lastYear * 100 + lastMonth))) { break; }

                // 月ごとの記事取得
                list = list + ExtractMonth(monthlyPath + year.ToString("0000") + month.ToString("00") + "01");
                if (settings.SortOrder == 0) {
                    month = month - 1;
                    // Going back from January wraps to December of the previous year; going
                    // forward from December wraps to January of the next.
                    if (month == 0) { month = 12; year = year - 1; }
                    if (year < 0) { break; }
                } else {
                    month = month + 1;
                    if (month == 13) { month = 1; year = year + 1; }
                    if (year < 0) { break; }
                }

                // A cancel returns false and reads no further months; Output keeps whatever was
                // already added.
                if (CancelRequested) { return false; }
                Application.DoEvents();

            }

            return true;
        }
    }
}
