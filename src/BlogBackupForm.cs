/*
 * Drives a blog backup from a Windows Forms screen: the user picks a service and user ID, a save
 * folder, an image path, a date range and save options, and StartBackup runs an export and writes
 * the result as blog.txt. Settings move between the controls and a shared BackupSettings object
 * through ShowSettings and StoreSettings, and StartBackup adjusts some values after copying them
 * in. The export object, PlazaBlogBackup or BlogExporter, is made fresh for each run, and its
 * events feed progress text and the log back to the form. Each successful run also writes view.txt
 * beside blog.txt, and the viewer button reads it back before showing a saved file.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace App.MultiSetting {
    public partial class BlogBackupForm : Form {
        /// <summary>
        /// Date range packed as a YYYYMMDD number by StartBackup so that whole days compare as
        /// plain integers.
        /// </summary>
        public long StartDateKey;
        public long EndDateKey;
        /// <summary>
        /// Text of the finished export; after a successful run it is replaced by the exporter's
        /// Output and written to blog.txt.
        /// </summary>
        public StringBuilder BackupText;
        /// <summary>
        /// Shared settings object from the constructor; every control copy, history check and
        /// settings save in this form goes through it.
        /// </summary>
        private BackupSettings settings;
        /// <summary>
        /// Exporters live only for one run: StartBackup creates one, wires its events and sets it
        /// back to null afterwards, so the cancel button only reaches an exporter while a run is in
        /// progress.
        /// </summary>
        private PlazaBlogBackup plazaBackup;
        private BlogExporter exporter;
        private bool aborted;
        private int failedImageCount;
        /// <summary>
        /// Counts Finished events raised by the exporter.
        /// </summary>
        private int processCount;
        private string[] spinnerMarks = { "［│］", "［／］", "［─］", "［＼］", "［・］" };
        /// <summary>
        /// Copy of everything passed to OnLog during the current run; it is cleared just before
        /// each export starts.
        /// </summary>
        private StringBuilder logBuffer = new StringBuilder();
        public BlogBackupForm(BackupSettings blogdata) {
            settings = blogdata;
            InitializeComponent();
        }
        /// <summary>
        /// Copies stored settings into the controls; assigning SelectedIndex also fires the
        /// controls' change events, so the URL label is refreshed too.
        /// </summary>
        private void ShowSettings() {
            comboBoxBlogSelect.SelectedIndex = settings.BlogType; //ブログタイプ
            textBoxBlogID.Text = settings.BlogId; //IDセット
            textBoxBakFolder.Text = settings.OutputFolder;//保存先フォルダ
            textBoxImgPas.Text = settings.ImagePrefix;
            comboBoxEncode.SelectedIndex = settings.ExportFormat;//保存エンコード
            comboBoxBlogDate.SelectedIndex = settings.DateSource;   //投稿日取得先
            comboBoxJunjo.SelectedIndex = settings.SortOrder;
            comboBoxBlogStatus.SelectedIndex = settings.PostStatus;
        }
        /// <summary>
        /// Reverse of ShowSettings, so the two must list the same fields for a round trip to keep
        /// every value.
        /// </summary>
        private void StoreSettings() {
            settings.BlogType = comboBoxBlogSelect.SelectedIndex;
            settings.BlogId = textBoxBlogID.Text;
            settings.OutputFolder = textBoxBakFolder.Text;
            settings.ImagePrefix = textBoxImgPas.Text;
            settings.ExportFormat = comboBoxEncode.SelectedIndex;
            settings.DateSource = comboBoxBlogDate.SelectedIndex;
            settings.SortOrder = comboBoxJunjo.SelectedIndex;
            settings.PostStatus = comboBoxBlogStatus.SelectedIndex;
        }
        private void OnNotice(string s) {
        }
        /// <summary>
        /// Progress callback from the exporter: a zero count shows a plain fetch message, and any
        /// other count shows it as a re-read, e.g. 3 gives "再読込中(3) " followed by the text.
        /// </summary>
        private void OnFetchProgress(int imgcount, string s) {
            this.labelMark.Text = "［取得中］";
            if (imgcount == 0) {
                this.toolStripStatusLabel1.Text = "取得中 " + s;
            }
            else {
                this.toolStripStatusLabel1.Text = "再読込中(" + imgcount.ToString() + ") " + s;
            }
            // The export is called directly from StartBackup, so pumping messages here is what
            // lets the window repaint and the cancel button be clicked while it runs.
            System.Windows.Forms.Application.DoEvents();
        }
        private void OnProcessing() {
            processCount++;
            labelMark.Text = "［処理中］";
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Log callback; text goes both to the visible log box and to logBuffer, and any exception
        /// from either is swallowed so logging cannot stop the export.
        /// </summary>
        private void OnLog(string s) {
            try {
                textBoxLog.AppendText(s);
                logBuffer.Append(s);
            }
            catch {
            }
        }
        private void FinishLog() {
        }
        private void SaveViewParameters() {
            string fname = settings.OutputFolder + "view.txt";
            string[] s = { settings.BlogId, settings.OutputFolder, settings.ImagePrefix, comboBoxEncode.SelectedIndex.ToString() };
            File.WriteAllLines(fname, s, Encoding.UTF8);
        }
        /// <summary>
        /// Returns false when the file is missing, has fewer than four lines, holds a non-numeric
        /// index or an index the encoding combo box rejects. The image prefix is stored before the
        /// index is parsed, so a bad fourth line still leaves the new prefix in place.
        /// </summary>
        private bool LoadViewParameters(string fname) {

            if (!File.Exists(fname)) return false;
            try {
                string[] s = File.ReadAllLines(fname, Encoding.UTF8);
                settings.ImagePrefix = s[2];
                textBoxImgPas.Text = settings.ImagePrefix;
                int p = int.Parse(s[3]);
                comboBoxEncode.SelectedIndex = p;
                return true;
            }
            catch {
                return false;
            }
        }
        /// <summary>
        /// Rebuilds the URL preview from the service choice and ID. An empty ID disables the start
        /// button; index 0 and 1 pick the two host names, and any other index leaves the label
        /// unchanged but still enables the button.
        /// </summary>
        private void UpdateBlogUrl() { //IDが変更された
            if (textBoxBlogID.Text.Length == 0) {
                labelBlogUrl.Text = "ID" + "が空白です。";
                buttonStart.Enabled = false;
                return;
            }
            if (comboBoxBlogSelect.SelectedIndex == 0) {//ブログタイプが通常の場合
                labelBlogUrl.Text = "https://plaza.rakuten.co.jp/" + textBoxBlogID.Text + "/";
            }
            else if (comboBoxBlogSelect.SelectedIndex == 1) { //ブログタイプが店長の時
                labelBlogUrl.Text = "https://shop.plaza.rakuten.co.jp/" + textBoxBlogID.Text + "/";
            }
            buttonStart.Enabled = true;
        }
        /// <summary>
        /// Runs one whole backup: it validates input and reaches the blog URL, locks the controls,
        /// runs the export for the chosen service, writes blog.txt in the chosen encoding and then
        /// unlocks the controls. The multi flag is only passed on to RegisterEntry. Each early
        /// return comes before the controls are locked, so nothing needs to be re-enabled on those
        /// paths.
        /// </summary>
        private void StartBackup(bool multi) {
            aborted = false;
            if (textBoxBlogID.Text.Length == 0) {
                MessageBox.Show("ユーザーIDが設定されていません", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // 画面の値を先に取り込み、以下で整えた値（小文字のID、/ で終わる画像パス）が上書きされないようにする
            StoreSettings();
            //ユーザーID
            settings.BlogId = textBoxBlogID.Text.ToLower();
            string sURL = "";
            if (comboBoxBlogSelect.SelectedIndex == 0) {//ブログタイプが通常の場合
                sURL = "https://plaza.rakuten.co.jp/" + settings.BlogId;
                settings.BlogType = 0;
            }
            else if (comboBoxBlogSelect.SelectedIndex == 1) { //ブログタイプが店長の時
                sURL = "https://shop.plaza.rakuten.co.jp/" + settings.BlogId;
                settings.BlogType = 1;
            }
            else {
                MessageBox.Show("未対応のブログです", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Forces TLS 1.2 for every later HTTPS request in the process, the check fetch below
            // included.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // An empty page is taken as a sign that the blog does not exist, and the run stops
            // before any folder checks.
            string ss = PageFetcher.DownloadPage(sURL);
            if (ss.Length == 0) {
                MessageBox.Show("指定のブログが見つかりません", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (this.textBoxBakFolder.Text.Length == 0) {
                MessageBox.Show("保存先が指定されていません", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!Directory.Exists(this.textBoxBakFolder.Text)) {
                MessageBox.Show("保存先が見つかりません。再設定してください。", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            //画像使用パス指示
            if (this.textBoxImgPas.Text.Length == 0) {
                MessageBox.Show("画像パスが指定されていません", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Ensures a trailing slash, e.g. "imgxxxx" becomes "imgxxxx/", so the prefix can be
            // joined directly to file names.
            settings.ImagePrefix = textBoxImgPas.Text;
            if (settings.ImagePrefix.Length > 0) {
                if (settings.ImagePrefix.Substring(settings.ImagePrefix.Length - 1) != "/")
                    settings.ImagePrefix = settings.ImagePrefix + "/";
            }

            // Year times 10000 plus month times 100 plus day: month 3, day 7 adds 307, so later
            // days always give larger keys and a reversed range is caught by one comparison.
            StartDateKey = this.dateTimePickerSDay.Value.Year * 10000 + this.dateTimePickerSDay.Value.Month * 100 + this.dateTimePickerSDay.Value.Day;
            EndDateKey = this.dateTimePickerEDay.Value.Year * 10000 + this.dateTimePickerEDay.Value.Month * 100 + this.dateTimePickerEDay.Value.Day;
            if (StartDateKey > 0 && EndDateKey > 0) {
                if (StartDateKey > EndDateKey) {
                    MessageBox.Show("保存終了日が保存開始日より前になっています。", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            if (checkBoxEmojiSave.Checked) settings.RelativeImageMode = 1; else settings.RelativeImageMode = 0;
            // The history check is made before settings are saved, so a refused ID leaves the
            // stored settings and the log untouched.
            if (!settings.RegisterEntry(comboBoxBlogSelect.SelectedIndex, textBoxBlogID.Text, multi)) {
                MessageBox.Show("ユーザー数制限を超えたので\r\nこのユーザーIDは取得で出来ません", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            settings.SaveSettings();
            textBoxLog.Clear();
            textBoxLog.ForeColor = Color.Black;
            textBoxLog.AppendText("ブログURLの確認をしています。\r\n");
            Application.DoEvents();
            buttonStart.Enabled = false;
            this.buttonViewCheck.Enabled = false;
            this.buttonStart.Text = "変換中";
            buttonStart.Enabled = false;
            buttonCANCEL.Enabled = true;
            buttonViewCheck.Enabled = false;
            buttonMultiRead.Enabled = false;
            this.comboBoxBlogSelect.Enabled = false;
            this.comboBoxEncode.Enabled = false;
            this.comboBoxBlogDate.Enabled = false;
            this.dateTimePickerSDay.Enabled = false;
            this.dateTimePickerEDay.Enabled = false;
            this.textBoxBlogID.Enabled = false;
            this.textBoxImgPas.Enabled = false;
            this.buttonFolderChg.Enabled = false;
            comboBoxJunjo.Enabled = false;
            comboBoxBlogStatus.Enabled = false;
            checkBoxEmojiSave.Enabled = false;
            textBoxLog.AppendText("バックアップを開始します。\r\n");
            Application.DoEvents();
            // Reset so that a failed run never leaves the previous run's text behind.
            BackupText = new StringBuilder();
            bool bSave = false;
            // These values are copied again straight from the controls so the exporter reads the
            // current choices.
            settings.StartDate = this.dateTimePickerSDay.Value;
            settings.EndDate = this.dateTimePickerEDay.Value;
            settings.DateSource = comboBoxBlogDate.SelectedIndex;
            settings.SortOrder = comboBoxJunjo.SelectedIndex;
            settings.PostStatus = comboBoxBlogStatus.SelectedIndex;

            if (comboBoxBlogSelect.SelectedIndex == 0) {//ブログタイプが通常の場合
                // Always true in practice because the field is cleared after every run; the events
                // are therefore wired once per new exporter, and no handler is attached twice.
                if (plazaBackup == null) {
                    plazaBackup = new PlazaBlogBackup(settings);
                    plazaBackup.ProgressChanged += new BlogExporter.ProgressHandler(OnFetchProgress);
                    plazaBackup.Finished += new BlogExporter.FinishedHandler(OnProcessing);
                    plazaBackup.MessageLogged += new BlogExporter.MessageHandler(OnLog);
                    plazaBackup.ErrorRaised += new BlogExporter.ErrorHandler(OnNotice);
                }
                plazaBackup.CancelRequested = false;
                logBuffer.Clear();
                // ExportBlog returns false on failure; the dialog gets result 2 with zero
                // articles, bSave stays false and nothing is written to disk.
                if (!plazaBackup.ExportBlog()) {
                    FinishLog();
                    buttonStart.Enabled = true;
                    buttonViewCheck.Enabled = true;
                    labelMark.Text = "";
                    ResultDialog mm = new ResultDialog();
                    mm.Result = 2;
                    mm.ArticleCount = 0;
                    mm.ShowDialog(this);
                    mm.Dispose();
                }
                else {
                    FinishLog();
                    // view.txt is written only after a successful export, so the viewer can only
                    // open folders that hold a finished backup.
                    SaveViewParameters();
                    BackupText = plazaBackup.Output;
                    failedImageCount = plazaBackup.FailedImageCount;
                    bSave = true;
                    ResultDialog mm = new ResultDialog();
                    mm.Result = 1;
                    mm.ArticleCount = plazaBackup.ExportedCount;
                    mm.ShowDialog(this);
                    mm.Dispose();
                }
                plazaBackup = null;
            }
            else if (comboBoxBlogSelect.SelectedIndex == 1) {//ブログタイプ店長の場合
                // The shop blog path mirrors the one above with BlogExporter; both types raise
                // events through the delegate types declared on BlogExporter.
                if (exporter == null) {
                    exporter = new BlogExporter(settings);
                    exporter.ProgressChanged += new BlogExporter.ProgressHandler(OnFetchProgress);
                    exporter.Finished += new BlogExporter.FinishedHandler(OnProcessing);
                    exporter.MessageLogged += new BlogExporter.MessageHandler(OnLog);
                    exporter.ErrorRaised += new BlogExporter.ErrorHandler(OnNotice);
                }
                exporter.CancelRequested = false;
                logBuffer.Clear();
                if (!exporter.ExportBlog()) {
                    buttonStart.Enabled = true;
                    buttonViewCheck.Enabled = true;
                    labelMark.Text = "";
                    ResultDialog mm = new ResultDialog();
                    mm.Result = 2;
                    mm.ArticleCount = 0;
                    mm.ShowDialog(this);
                    mm.Dispose();
                }
                else {
                    FinishLog();
                    SaveViewParameters();
                    BackupText = exporter.Output;
                    failedImageCount = exporter.FailedImageCount;
                    bSave = true;
                    ResultDialog mm = new ResultDialog();
                    mm.Result = 1;
                    mm.ArticleCount = exporter.ExportedCount;
                    mm.ShowDialog(this);
                    mm.Dispose();
                }
                exporter = null;
            }

            // The combo box index matches its items: 0 is UTF-8 through StreamWriter's default
            // encoding, 1 is code page 51932 for EUC-JP, 2 is code page 932 for Shift-JIS. The
            // first two change CRLF to LF before writing, and Shift-JIS keeps CRLF. The file is
            // overwritten, not appended to.
            if (bSave) {
                switch (this.comboBoxEncode.SelectedIndex) {
                    case 0: {
                            StreamWriter sw1 = new StreamWriter(settings.OutputFolder + "blog.txt", false);
                            BackupText = BackupText.Replace("\r\n", "\n");
                            sw1.Write(BackupText.ToString());
                            sw1.Close();
                        }
                        break;
                    case 1: {
                            Encoding GetEncords = System.Text.Encoding.GetEncoding(51932);
                            StreamWriter sw1 = new StreamWriter(settings.OutputFolder + "blog.txt", false, GetEncords);
                            BackupText = BackupText.Replace("\r\n", "\n");
                            sw1.Write(BackupText.ToString());
                            sw1.Close();
                        }
                        break;
                    case 2: {
                            Encoding GetEncords = System.Text.Encoding.GetEncoding(932);
                            StreamWriter sw1 = new StreamWriter(settings.OutputFolder + "blog.txt", false, GetEncords);
                            sw1.Write(BackupText.ToString());
                            sw1.Close();
                        }
                        break;
                }
                // Any failed image turns the whole log red, so the user notices it even after
                // scrolling.
                if (failedImageCount > 0) {
                    textBoxLog.AppendText("画像取得で" + failedImageCount.ToString() + "個のファイルの取得に失敗しました。確認してください。\r\n");
                    textBoxLog.ForeColor = Color.Red;
                }
                textBoxLog.AppendText("変換が終了しました\r\n");
                labelMark.Text = "";
            }

            // Runs for success and failure alike, returning every control locked above to its
            // normal state.
            buttonStart.Text = "バックアップ開始";
            buttonStart.Enabled = true;
            buttonCANCEL.Enabled = false;
            buttonViewCheck.Enabled = true;
            buttonMultiRead.Enabled = true;
            this.comboBoxBlogSelect.Enabled = true;
            this.comboBoxEncode.Enabled = true;
            this.comboBoxBlogDate.Enabled = true;
            this.dateTimePickerSDay.Enabled = true;
            this.dateTimePickerEDay.Enabled = true;
            this.textBoxBlogID.Enabled = true;
            this.textBoxImgPas.Enabled = true;
            this.buttonFolderChg.Enabled = true;
            comboBoxJunjo.Enabled = true;
            comboBoxBlogStatus.Enabled = true;
            checkBoxEmojiSave.Enabled = true;
            toolStripStatusLabel1.Text = "バックアップが終了しました" + "\r\n";
        }
        private void Start_Click(object sender, EventArgs e) {
            StartBackup(false);
        }

        /// <summary>
        /// A trailing backslash is added when missing, e.g. "C:\\bak" becomes "C:\\bak\\", because
        /// blog.txt and view.txt are joined to this folder by plain concatenation.
        /// </summary>
        private void buttonFolderChg_Click(object sender, EventArgs e) {
            this.folderBrowserDialog1.SelectedPath = settings.OutputFolder;
            DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK) {
                settings.OutputFolder = folderBrowserDialog1.SelectedPath;
                //もし最後が\で無い場合
                if (settings.OutputFolder.Substring(settings.OutputFolder.Length - 1, 1) != "\\") {
                    settings.OutputFolder += "\\";
                }
                this.textBoxBakFolder.Text = settings.OutputFolder;
            }
        }
        /// <summary>
        /// Order matters here: combo boxes get valid indexes and the ID text is set first, which
        /// also triggers UpdateBlogUrl, and then settings and history are loaded. A history error
        /// closes the form.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e) {
            //初期値を設定しないとコンボボックスが初期化されない
            this.comboBoxEncode.SelectedIndex = 0;
            this.comboBoxBlogDate.SelectedIndex = 0;
            this.comboBoxBlogSelect.SelectedIndex = 0;
            this.textBoxBlogID.Text = "user";
            this.textBoxImgPas.Text = "imgxxxx/";
            this.comboBoxJunjo.SelectedIndex = 0;
            this.comboBoxBlogStatus.SelectedIndex = 0;
            settings.LoadSettings();
            if (!settings.LoadHistory()) { //設定ファイルにエラーがある
                MessageBox.Show("設定データにエラーがあります。再インストールしてください。");
                Close();
                return;
            }
            StartupDialog mm = new StartupDialog();
            DialogResult dr = mm.ShowDialog();
            // Retry from the startup dialog opens the setup dialog, and the form stays open only
            // if that dialog returns OK; any other answer from the startup dialog closes the form.
            if (dr == DialogResult.Retry) {
                SetupDialog my = new SetupDialog();
                dr = my.ShowDialog();
                if (dr != DialogResult.OK) {
                    Close();
                    return;
                }
            }
            else {
                if (dr != DialogResult.OK) {
                    Close();
                    return;
                }
            }
            string s = Application.ProductVersion;
            s = s.Substring(0, s.LastIndexOf("."));
            this.Text = "ブログデータバックアップ　 Ver." + s;
            // The service list is rebuilt with two entries, so index 1, the shop blog, exists only
            // from this point on.
            this.comboBoxBlogSelect.Items.Clear();
            this.comboBoxBlogSelect.Items.Add("楽天ブログ");
            this.comboBoxBlogSelect.Items.Add("楽天店長ブログ");
            this.comboBoxBlogSelect.SelectedIndex = 0;
            // Settings are loaded again just before ShowSettings copies them into the controls.
            settings.LoadSettings();
            ShowSettings();
        }

        private void buttonViewCheck_Click(object sender, EventArgs e) {
            OpenFileDialog fl = new OpenFileDialog();
            fl.Multiselect = false;
            fl.Filter = "blogﾌｧｲﾙ(blog.txt)|blog.txt|Textﾌｧｲﾙ(*.txt)|*.txt";
            fl.InitialDirectory = settings.OutputFolder;
            fl.FileName = "blog.txt";

            if (fl.ShowDialog() == DialogResult.OK) {
                // The parameters come from view.txt in the same folder as the chosen file, so a
                // file is opened only when its own backup's prefix and encoding can be restored.
                string fname = Path.GetDirectoryName(fl.FileName) + "\\" + "view.txt";
                //パラメータファイルのチェック
                if (!LoadViewParameters(fname)) {
                    MessageBox.Show("表示用のパラメータファイルが見つかりません。");
                    return;
                }
                BlogViewerForm mm = new BlogViewerForm();
                mm.BlogFile = fl.FileName;//保存ファイル名
                mm.ImagePrefix = settings.ImagePrefix;//画像パス名
                // Read from the combo box after LoadViewParameters has set it from view.txt.
                mm.EncodingIndex = this.comboBoxEncode.SelectedIndex;
                mm.ShowDialog();
            }
        }

        /// <summary>
        /// Sets only a flag; the running exporter sees it through the message pumping in the
        /// progress callbacks. The button stays disabled until StartBackup finishes.
        /// </summary>
        private void buttonCANCEL_Click(object sender, EventArgs e) {
            if (plazaBackup != null) plazaBackup.CancelRequested = true;
            if (exporter != null) exporter.CancelRequested = true;
            this.buttonCANCEL.Enabled = false;
        }

        private void textBoxBlogID_TextChanged(object sender, EventArgs e) {
            UpdateBlogUrl();
        }

        /// <summary>
        /// Keeps the URL preview and the ID tooltip in line with the chosen service; index 1 uses
        /// the shop host name, and every other index uses the normal one.
        /// </summary>
        private void comboBoxBlogSelect_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateBlogUrl();
            if (comboBoxBlogSelect.SelectedIndex == 1) {
                toolTip1.SetToolTip(textBoxBlogID, "https://shop.plaza.rakuten.co.jp/ に続く文字列です");
            }
            else {
                toolTip1.SetToolTip(textBoxBlogID, "https://plaza.rakuten.co.jp/ に続く文字列です");
            }
        }

        private void buttonMultiRead_Click(object sender, EventArgs e) {
        }

        private void buttonHistClr_Click(object sender, EventArgs e) {
            settings.ResetHistory();
        }

        private void buttonHelp_Click(object sender, EventArgs e) {
            // The help file is looked up next to the program; if it is missing, the click does
            // nothing.
            string fname = Application.StartupPath + "\\BlogDataBackup.pdf";
            if (File.Exists(fname)) {
                // Mono（Linux など）の Process.Start は文書を開けないので、xdg-open に渡す
                if (Environment.OSVersion.Platform == PlatformID.Unix) {
                    System.Diagnostics.Process.Start("xdg-open", "\"" + fname.Replace("\\", "/") + "\"");
                    return;
                }
                // On other platforms the PDF path is passed as is, so the system's default viewer
                // opens it.
                System.Diagnostics.Process.Start(fname);
            }

        }
    }
}
