/*
 * Holds the backup options and a three-slot history of id, name and time entries, and stores both
 * under a folder built from LocalApplicationData and the application's product name. LoadSettings
 * and SaveSettings read and write a text file with one value per line in the system default
 * encoding, and the number of lines decides which fields are read back. SaveHistory writes the
 * history arrays as three tab-separated lines joined by newlines and encrypts them with AES using
 * a fixed key and IV; LoadHistory decrypts and parses them back. IsEntryAllowed and RegisterEntry
 * check those arrays, and RegisterEntry saves after each change, so load or reset the history
 * before calling them.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace App.MultiSetting
{
    // ================================================================
    // アプリケーションで使用する設定値を保持したクラスです
    // ================================================================
    public class BackupSettings
    {
        /// <summary>
        /// Blog kind index. LoadSettings accepts 0 or 1 in the five-line and nine-or-more-line
        /// layouts, and sets it to 0 in the four-line layout.
        /// </summary>
        public int BlogType=0;
        // ブログのID
        public string BlogId;
        // 取得開始日付
        public DateTime StartDate;
        // 取得終了日付
        public DateTime EndDate;
        /// <summary>
        /// Chooses which date goes into the export. A value of 1 makes BlogExporter.ExtractArticle
        /// use the last-updated date instead of the posted date. LoadSettings accepts 0 or 1.
        /// </summary>
        public int DateSource=0;
        // 画像ダウンロードパス
        public string OutputFolder;
        // 画像URL 前置
        public string ImagePrefix;
        /// <summary>
        /// Export format index. LoadSettings accepts 0 to 2, and the four-line layout sets it to 0.
        /// </summary>
        public int ExportFormat;
        // 記事取得順
        public int SortOrder=0;
        // 記事 ステータス(0:下書き, 1:公開)
        public int PostStatus;
        // 相対パス(/から始まる)の画像も取得するフラグ
        public int RelativeImageMode;
        /// <summary>
        /// LoadSettings and SaveSettings never read or write this field, so it is not saved between
        /// runs.
        /// </summary>
        public bool IsEnabled;

        // 履歴の件数
        private const int HistoryCount = 3;           // 3種類

        // 暗号化キー(必要に応して変更すること)
        private const string CryptoIv = "IV_PLACEHOLDER16";
        /// <summary>
        /// Encrypt and Decrypt turn both strings into bytes with UTF-8, so each must encode to
        /// exactly 16 bytes to match the 128-bit key and block sizes set there.
        /// </summary>
        private const string CryptoKey = "KEY_PLACEHOLDER1";

        /// <summary>
        /// Any parse failure (null, empty, non-numeric or overflowing text) is caught and gives 0,
        /// so a damaged settings line falls back to the first option. With limit 2, "1" gives 1,
        /// while "2" and "-1" both give 0.
        /// </summary>
        private int ParseIndex(string text, int limit) {
            // 入力文字列(text)が 0 以上 limit 未満の整数であればその値を返す。
            // それ以外は 0 を返す。
            try {
                int value = int.Parse(text);
                if (value < limit && value >= 0) {
                    return value;
                }
                return 0;
            } catch {
                return 0;
            }
        }

        // ================================================================
        // 設定値をファイルから読み込み、各変数に設定します
        // ================================================================
        public void LoadSettings() {
            // The storage folder is created on load too, so a missing folder is never an error.
            // All four file methods build this same folder path.
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            folder = folder + @"\KandaSystem\" + System.Windows.Forms.Application.ProductName;
            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
            string path = folder + @"\Setting.INI";
            // When there is no file, every field keeps its current value: either its initializer
            // or whatever the caller set.
            if (File.Exists(path)) {
                string[] lines = File.ReadAllLines(path, System.Text.Encoding.Default);
                // The line count selects the layout. Four lines have no BlogType. Five lines add
                // BlogType and ExportFormat. Eight lines add DateSource, SortOrder and PostStatus.
                // Nine or more add RelativeImageMode. Any other count leaves every field
                // unchanged.
                if (lines.Length == 4) {
                    // In the four-line layout the fourth line is not read into any field.
                    BlogId = lines[0];
                    OutputFolder = lines[1];
                    ImagePrefix = lines[2];
                    BlogType = 0;
                    ExportFormat = 0;
                }
                if (lines.Length == 5) {
                    // A limit of 2 accepts 0 or 1; a limit of 3 for ExportFormat accepts 0 to 2.
                    BlogType = ParseIndex(lines[0], 2);
                    BlogId = lines[1];
                    OutputFolder = lines[2];
                    ImagePrefix = lines[3];
                    ExportFormat = ParseIndex(lines[4], 3);
                }
                if (lines.Length == 8) {
                    // In this layout BlogType accepts only 0; the five-line and nine-line layouts
                    // accept 0 or 1.
                    BlogType = ParseIndex(lines[0], 1);
                    BlogId = lines[1];
                    OutputFolder = lines[2];
                    ImagePrefix = lines[3];
                    ExportFormat = ParseIndex(lines[4], 3);
                    DateSource = ParseIndex(lines[5], 2);
                    SortOrder = ParseIndex(lines[6], 2);
                    PostStatus = ParseIndex(lines[7], 2);
                }
                // SaveSettings always writes nine lines, so files it produces take this branch.
                // Lines after the ninth are ignored.
                if (lines.Length > 8) {
                    BlogType = ParseIndex(lines[0], 2);
                    BlogId = lines[1];
                    OutputFolder = lines[2];
                    ImagePrefix = lines[3];
                    ExportFormat = ParseIndex(lines[4], 3);
                    DateSource = ParseIndex(lines[5], 2);
                    SortOrder = ParseIndex(lines[6], 2);
                    PostStatus = ParseIndex(lines[7], 2);
                    RelativeImageMode = ParseIndex(lines[8], 2);
                }
            }
        }

        // ================================================================
        // 設定値をファイルに保存します
        // ================================================================
        public void SaveSettings() {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            folder = folder + @"\KandaSystem\" + System.Windows.Forms.Application.ProductName;
            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
            string path = folder + @"\Setting.INI";
            // StartDate, EndDate and IsEnabled are not written. The order of these lines must
            // match the indexes read by the nine-or-more-line branch of LoadSettings.
            string[] lines = {
                BlogType.ToString(),
                BlogId,
                OutputFolder,
                ImagePrefix,
                ExportFormat.ToString(),
                DateSource.ToString(),
                SortOrder.ToString(),
                PostStatus.ToString(),
                RelativeImageMode.ToString()
            };
            // Replaces the whole file, using the same Default encoding that LoadSettings reads
            // with.
            File.WriteAllLines(path, lines, System.Text.Encoding.Default);
        }

        // ================================================================
        // 文字列を暗号化します
        // ================================================================
        private byte[] Encrypt(string text) {
            // Uses AES-128 in CBC mode with PKCS7 padding. The text is turned into UTF-16 bytes
            // (Encoding.Unicode), so Decrypt must decode with the same encoding. Padding rounds
            // the output up to a multiple of 16 bytes: for example, 40 UTF-16 bytes become 48
            // encrypted bytes.
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            aes.BlockSize = 128;
            aes.KeySize = 128;
            aes.IV = Encoding.UTF8.GetBytes(CryptoIv);
            aes.Key = Encoding.UTF8.GetBytes(CryptoKey);
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            byte[] plain = Encoding.Unicode.GetBytes(text);
            using (ICryptoTransform encryptor = aes.CreateEncryptor()) {
                byte[] encrypted = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                return encrypted;
            }
        }

        // ================================================================
        // 暗号化されたデータを復号して文字列を返します
        // ================================================================
        private string Decrypt(byte[] data) {
            // Uses exactly the same settings as Encrypt. Any change to the key, IV, mode or
            // padding must be made in both methods.
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            aes.BlockSize = 128;
            aes.KeySize = 128;
            aes.IV = Encoding.UTF8.GetBytes(CryptoIv);
            aes.Key = Encoding.UTF8.GetBytes(CryptoKey);
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            // Failures such as bad padding from a truncated or altered file are caught and turned
            // into an empty string. LoadHistory then rejects that string, because splitting it
            // gives one line instead of three.
            try {
                using (ICryptoTransform decryptor = aes.CreateDecryptor()) {
                    byte[] plain = decryptor.TransformFinalBlock(data, 0, data.Length);
                    return Encoding.Unicode.GetString(plain);
                }
            } catch {
                return "";
            }
        }

        // 3組のログイン情報
        private int[] historyIds = new int[HistoryCount];
        /// <summary>
        /// Until LoadHistory or ResetHistory runs, ids are 0, names are these fixed strings and
        /// times are DateTime.MinValue. IsEntryAllowed and RegisterEntry treat MinValue as older
        /// than seven days.
        /// </summary>
        private string[] historyNames = new string[] { "aaaa", "bbbb", "cccc" };
        private DateTime[] historyTimes = new DateTime[HistoryCount];

        // ================================================================
        // ログイン情報をファイルに保存します
        // ================================================================
        public bool SaveHistory() {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            folder = folder + @"\KandaSystem\" + System.Windows.Forms.Application.ProductName;
            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
            // The encrypted history goes in its own binary file next to Setting.INI.
            string path = folder + @"\bdbdat.bin";
            string[] lines = new string[HistoryCount];
            for (int index = 0; index < HistoryCount; index++) {
                // Each slot becomes id, tab, name, tab, time; for example, a reset slot gives
                // "-1", tab, "aaaa00", tab, then MinValue in this format. A tab or newline inside
                // a name would change the layout that LoadHistory splits on.
                lines[index] = historyIds[index].ToString() + "\t" + historyNames[index] + "\t" + historyTimes[index].ToString("yyyy/MM/dd HH:mm:ss");
            }
            // Only slots 0 to 2 are joined, which matches the line count that LoadHistory checks.
            byte[] data = Encrypt(lines[0] + "\n" + lines[1] + "\n" + lines[2]);
            File.WriteAllBytes(path, data);
            // Always returns true. A write failure shows up as an exception from
            // File.WriteAllBytes, not as false.
            return true;
        }

        // ================================================================
        // ファイルに保存したログイン情報を読み込みます
        // ================================================================
        public bool LoadHistory() {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            folder = folder + @"\KandaSystem\" + System.Windows.Forms.Application.ProductName;
            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
            string path = folder + @"\bdbdat.bin";
            // A missing file returns false and leaves the arrays unchanged.
            if (!File.Exists(path)) { return false; }
            byte[] data = File.ReadAllBytes(path);
            string[] lines = Decrypt(data).Split('\n');
            // An empty decryption result or any line count other than three returns false before
            // any slot changes.
            if (lines.Length != HistoryCount) { return false; }
            for (int index = 0; index < HistoryCount; index++) {
                string[] fields = lines[index].Split('\t');
                // A slot is updated only after all three of its fields parse. On a failure the
                // method returns false, but slots earlier in the loop keep their new values.
                try {
                    int id = int.Parse(fields[0]);
                    string name = fields[1];
                    DateTime time = DateTime.Parse(fields[2]);
                    historyIds[index] = id;
                    historyNames[index] = name;
                    historyTimes[index] = time;
                } catch {
                    return false;
                }
            }
            return true;
        }

        // ================================================================
        // ログイン情報を初期化します
        // ================================================================
        public void ResetHistory() {
            // Marks every slot as unused: id -1, names "aaaa00" to "aaaa02", time
            // DateTime.MinValue. SaveHistory then writes them to the file.
            for (int index = 0; index < 3; index++) {
                historyIds[index] = -1;
                historyNames[index] = "aaaa" + index.ToString("00");
                historyTimes[index] = new DateTime();
            }
            SaveHistory();
        }

        // ================================================================
        // ログイン配列に登録されているかを調べます
        // ================================================================
        public bool IsEntryAllowed(int id, string name) {
            // Returns true when the id and name pair already fills a slot, or when any slot's time
            // is more than seven days before now. That is the same condition RegisterEntry uses,
            // so true here means RegisterEntry will succeed unless saving throws.
            for (int index = 0; index < 3; index++) {
                if (historyIds[index] == id && historyNames[index] == name) { return true; }
                if (historyTimes[index] < DateTime.Now.AddDays(-7)) { return true; }
            }
            return false;
        }

        // ================================================================
        // ログイン情報を配列に登録します
        // ================================================================
        public bool RegisterEntry(int id, string name, bool option) {
            // The option parameter is not read. This first pass only refreshes the timestamp of a
            // slot that already holds the same pair.
            for (int index = 0; index < 3; index++) {
                if (historyIds[index] == id && historyNames[index] == name) {
                    historyTimes[index] = DateTime.Now; // タイムスタンプを更新して
                    if (SaveHistory() == false) { return false; }               // ファイルに保存して
                    return true;                                // 正常に終了
                }
            }
            // The second pass takes over the first slot idle for more than seven days; after
            // ResetHistory that is slot 0. If all three slots were used within seven days, nothing
            // changes and the method returns false.
            for (int index = 0; index < 3; index++) {
                if (historyTimes[index] < DateTime.Now.AddDays(-7)) {
                    historyIds[index] = id;
                    historyNames[index] = name;
                    historyTimes[index] = DateTime.Now;                        // タイムスタンプを更新して
                    if (SaveHistory() == false) { return false; }                       // ファイルに保存して
                    return true;                                        // 正常に終了
                }
            }
            return false;       // 7日経ったものがなかった
        }

    }
}
