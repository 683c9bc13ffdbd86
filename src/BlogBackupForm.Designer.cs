using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.MultiSetting {
    partial class BlogBackupForm {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlogBackupForm));
            this.label1 = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.textBoxImgPas = new System.Windows.Forms.TextBox();
            this.buttonFolderChg = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxBakFolder = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboBoxEncode = new System.Windows.Forms.ComboBox();
            this.textBoxBlogID = new System.Windows.Forms.TextBox();
            this.buttonViewCheck = new System.Windows.Forms.Button();
            this.comboBoxBlogDate = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickerSDay = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEDay = new System.Windows.Forms.DateTimePicker();
            this.labelBlogUrl = new System.Windows.Forms.Label();
            this.labelMark = new System.Windows.Forms.Label();
            this.buttonCANCEL = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxBlogSelect = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonMultiRead = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxJunjo = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxBlogStatus = new System.Windows.Forms.ComboBox();
            this.buttonHistClr = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.checkBoxEmojiSave = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "ブログURL：";
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStart.Location = new System.Drawing.Point(121, 400);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(107, 34);
            this.buttonStart.TabIndex = 2;
            this.buttonStart.Text = "バックアップ開始";
            this.toolTip1.SetToolTip(this.buttonStart, "ブログのバックアップを開始します");
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.Start_Click);
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.Location = new System.Drawing.Point(14, 446);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLog.Size = new System.Drawing.Size(452, 111);
            this.textBoxLog.TabIndex = 3;
            // 
            // textBoxImgPas
            // 
            this.textBoxImgPas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxImgPas.Location = new System.Drawing.Point(121, 157);
            this.textBoxImgPas.Name = "textBoxImgPas";
            this.textBoxImgPas.Size = new System.Drawing.Size(345, 19);
            this.textBoxImgPas.TabIndex = 5;
            this.toolTip1.SetToolTip(this.textBoxImgPas, "公開する場合の画像ファイルのパス名を指定 ");
            // 
            // buttonFolderChg
            // 
            this.buttonFolderChg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFolderChg.Location = new System.Drawing.Point(400, 122);
            this.buttonFolderChg.Name = "buttonFolderChg";
            this.buttonFolderChg.Size = new System.Drawing.Size(66, 23);
            this.buttonFolderChg.TabIndex = 6;
            this.buttonFolderChg.Text = "変更";
            this.toolTip1.SetToolTip(this.buttonFolderChg, "保存先を指定します。");
            this.buttonFolderChg.UseVisualStyleBackColor = true;
            this.buttonFolderChg.Click += new System.EventHandler(this.buttonFolderChg_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "公開用の画像パス";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "保存先フォルダ：";
            // 
            // textBoxBakFolder
            // 
            this.textBoxBakFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBakFolder.Location = new System.Drawing.Point(121, 124);
            this.textBoxBakFolder.Name = "textBoxBakFolder";
            this.textBoxBakFolder.ReadOnly = true;
            this.textBoxBakFolder.Size = new System.Drawing.Size(271, 19);
            this.textBoxBakFolder.TabIndex = 10;
            this.toolTip1.SetToolTip(this.textBoxBakFolder, "保存先のフォルダ名");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 223);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "保存期間 ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(229, 220);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "～";
            // 
            // comboBoxEncode
            // 
            this.comboBoxEncode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncode.FormattingEnabled = true;
            this.comboBoxEncode.Items.AddRange(new object[] {
            "UTF-8",
            "EUC-JP",
            "Shift-JIS"});
            this.comboBoxEncode.Location = new System.Drawing.Point(121, 250);
            this.comboBoxEncode.Name = "comboBoxEncode";
            this.comboBoxEncode.Size = new System.Drawing.Size(193, 20);
            this.comboBoxEncode.TabIndex = 16;
            this.toolTip1.SetToolTip(this.comboBoxEncode, "保存ファイルのｴﾝｺｰﾄﾞを指定してください。\r\n不明な場合は、UTF-8で試してください。");
            // 
            // textBoxBlogID
            // 
            this.textBoxBlogID.Location = new System.Drawing.Point(121, 45);
            this.textBoxBlogID.Name = "textBoxBlogID";
            this.textBoxBlogID.Size = new System.Drawing.Size(119, 19);
            this.textBoxBlogID.TabIndex = 17;
            this.toolTip1.SetToolTip(this.textBoxBlogID, "http://plaza.rakuten.co.jp/ に続く文字列です");
            this.textBoxBlogID.TextChanged += new System.EventHandler(this.textBoxBlogID_TextChanged);
            // 
            // buttonViewCheck
            // 
            this.buttonViewCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonViewCheck.Location = new System.Drawing.Point(361, 400);
            this.buttonViewCheck.Name = "buttonViewCheck";
            this.buttonViewCheck.Size = new System.Drawing.Size(105, 34);
            this.buttonViewCheck.TabIndex = 23;
            this.buttonViewCheck.Text = "保存データ確認";
            this.toolTip1.SetToolTip(this.buttonViewCheck, "バックアップデータの確認のための簡易表示機能です。");
            this.buttonViewCheck.UseVisualStyleBackColor = true;
            this.buttonViewCheck.Click += new System.EventHandler(this.buttonViewCheck_Click);
            // 
            // comboBoxBlogDate
            // 
            this.comboBoxBlogDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBlogDate.FormattingEnabled = true;
            this.comboBoxBlogDate.Items.AddRange(new object[] {
            "ブログのURLから連番で作成",
            "最終更新日時を使用する"});
            this.comboBoxBlogDate.Location = new System.Drawing.Point(121, 322);
            this.comboBoxBlogDate.Name = "comboBoxBlogDate";
            this.comboBoxBlogDate.Size = new System.Drawing.Size(193, 20);
            this.comboBoxBlogDate.TabIndex = 26;
            this.toolTip1.SetToolTip(this.comboBoxBlogDate, "楽天は記事の日付と投稿日時が異なる設定が可能なため\r\nどちらで保存するか選択します。");
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 255);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "保存エンコード";
            // 
            // dateTimePickerSDay
            // 
            this.dateTimePickerSDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerSDay.Location = new System.Drawing.Point(121, 217);
            this.dateTimePickerSDay.Name = "dateTimePickerSDay";
            this.dateTimePickerSDay.Size = new System.Drawing.Size(102, 19);
            this.dateTimePickerSDay.TabIndex = 18;
            // 
            // dateTimePickerEDay
            // 
            this.dateTimePickerEDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEDay.Location = new System.Drawing.Point(252, 217);
            this.dateTimePickerEDay.Name = "dateTimePickerEDay";
            this.dateTimePickerEDay.Size = new System.Drawing.Size(100, 19);
            this.dateTimePickerEDay.TabIndex = 19;
            // 
            // labelBlogUrl
            // 
            this.labelBlogUrl.Location = new System.Drawing.Point(119, 89);
            this.labelBlogUrl.Name = "labelBlogUrl";
            this.labelBlogUrl.Size = new System.Drawing.Size(268, 12);
            this.labelBlogUrl.TabIndex = 22;
            this.labelBlogUrl.Text = "/";
            // 
            // labelMark
            // 
            this.labelMark.AutoSize = true;
            this.labelMark.Location = new System.Drawing.Point(34, 411);
            this.labelMark.Name = "labelMark";
            this.labelMark.Size = new System.Drawing.Size(25, 12);
            this.labelMark.TabIndex = 24;
            this.labelMark.Text = "［　］";
            // 
            // buttonCANCEL
            // 
            this.buttonCANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCANCEL.Enabled = false;
            this.buttonCANCEL.Location = new System.Drawing.Point(245, 400);
            this.buttonCANCEL.Name = "buttonCANCEL";
            this.buttonCANCEL.Size = new System.Drawing.Size(98, 34);
            this.buttonCANCEL.TabIndex = 25;
            this.buttonCANCEL.Text = "中断";
            this.buttonCANCEL.UseVisualStyleBackColor = true;
            this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 329);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 27;
            this.label8.Text = "投稿日時";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 12);
            this.label9.TabIndex = 28;
            this.label9.Text = "ブログサービス選択";
            // 
            // comboBoxBlogSelect
            // 
            this.comboBoxBlogSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBlogSelect.FormattingEnabled = true;
            this.comboBoxBlogSelect.Items.AddRange(new object[] {
            "楽天ブログ"});
            this.comboBoxBlogSelect.Location = new System.Drawing.Point(121, 10);
            this.comboBoxBlogSelect.Name = "comboBoxBlogSelect";
            this.comboBoxBlogSelect.Size = new System.Drawing.Size(231, 20);
            this.comboBoxBlogSelect.TabIndex = 29;
            this.comboBoxBlogSelect.SelectedIndexChanged += new System.EventHandler(this.comboBoxBlogSelect_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 48);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 12);
            this.label10.TabIndex = 30;
            this.label10.Text = "ユーザー名：";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 568);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(478, 22);
            this.statusStrip1.TabIndex = 31;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(263, 17);
            this.toolStripStatusLabel1.Text = "項目を設定して[バックアップ開始]ボタンで開始します。";
            // 
            // buttonMultiRead
            // 
            this.buttonMultiRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMultiRead.Location = new System.Drawing.Point(361, 45);
            this.buttonMultiRead.Name = "buttonMultiRead";
            this.buttonMultiRead.Size = new System.Drawing.Size(105, 40);
            this.buttonMultiRead.TabIndex = 32;
            this.buttonMultiRead.Text = "開発者テスト用\r\n複数ブログ読込";
            this.buttonMultiRead.UseVisualStyleBackColor = true;
            this.buttonMultiRead.Visible = false;
            this.buttonMultiRead.Click += new System.EventHandler(this.buttonMultiRead_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 290);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 34;
            this.label7.Text = "保存順序";
            // 
            // comboBoxJunjo
            // 
            this.comboBoxJunjo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxJunjo.FormattingEnabled = true;
            this.comboBoxJunjo.Items.AddRange(new object[] {
            "降順（新しい投稿から）",
            "昇順（古い投稿から）"});
            this.comboBoxJunjo.Location = new System.Drawing.Point(121, 287);
            this.comboBoxJunjo.Name = "comboBoxJunjo";
            this.comboBoxJunjo.Size = new System.Drawing.Size(193, 20);
            this.comboBoxJunjo.TabIndex = 35;
            this.toolTip1.SetToolTip(this.comboBoxJunjo, "保存する順番を選択します。");
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 366);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 12);
            this.label11.TabIndex = 37;
            this.label11.Text = "BLOGステータス";
            // 
            // comboBoxBlogStatus
            // 
            this.comboBoxBlogStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBlogStatus.FormattingEnabled = true;
            this.comboBoxBlogStatus.Items.AddRange(new object[] {
            "下書き",
            "公開"});
            this.comboBoxBlogStatus.Location = new System.Drawing.Point(121, 359);
            this.comboBoxBlogStatus.Name = "comboBoxBlogStatus";
            this.comboBoxBlogStatus.Size = new System.Drawing.Size(193, 20);
            this.comboBoxBlogStatus.TabIndex = 36;
            this.toolTip1.SetToolTip(this.comboBoxBlogStatus, "ブログのステータスを選択します。");
            // 
            // buttonHistClr
            // 
            this.buttonHistClr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHistClr.Location = new System.Drawing.Point(361, 87);
            this.buttonHistClr.Name = "buttonHistClr";
            this.buttonHistClr.Size = new System.Drawing.Size(105, 23);
            this.buttonHistClr.TabIndex = 38;
            this.buttonHistClr.Text = "履歴初期化";
            this.buttonHistClr.UseVisualStyleBackColor = true;
            this.buttonHistClr.Visible = false;
            this.buttonHistClr.Click += new System.EventHandler(this.buttonHistClr_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(391, 8);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 39;
            this.buttonHelp.Text = "ヘルプ";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // checkBoxEmojiSave
            // 
            this.checkBoxEmojiSave.AutoSize = true;
            this.checkBoxEmojiSave.Location = new System.Drawing.Point(121, 188);
            this.checkBoxEmojiSave.Name = "checkBoxEmojiSave";
            this.checkBoxEmojiSave.Size = new System.Drawing.Size(285, 16);
            this.checkBoxEmojiSave.TabIndex = 40;
            this.checkBoxEmojiSave.Text = "保存する（※ブログサービスの著作権に注意してください）";
            this.checkBoxEmojiSave.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 192);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 41;
            this.label12.Text = "絵文字画像";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 590);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.checkBoxEmojiSave);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonHistClr);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.comboBoxBlogStatus);
            this.Controls.Add(this.comboBoxJunjo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.buttonMultiRead);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.comboBoxBlogSelect);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxBlogDate);
            this.Controls.Add(this.buttonCANCEL);
            this.Controls.Add(this.labelMark);
            this.Controls.Add(this.buttonViewCheck);
            this.Controls.Add(this.labelBlogUrl);
            this.Controls.Add(this.dateTimePickerEDay);
            this.Controls.Add(this.dateTimePickerSDay);
            this.Controls.Add(this.textBoxBlogID);
            this.Controls.Add(this.comboBoxEncode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxBakFolder);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonFolderChg);
            this.Controls.Add(this.textBoxImgPas);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ブログデータバックアップ　 Ver.0.7.0";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private Button buttonStart;
        private TextBox textBoxLog;
        private SaveFileDialog saveFileDialog1;
        private TextBox textBoxImgPas;
        private Button buttonFolderChg;
        private Label label2;
        private Label label3;
        private TextBox textBoxBakFolder;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label label4;
        private Label label5;
        private ToolTip toolTip1;
        private Label label6;
        private ComboBox comboBoxEncode;
        private TextBox textBoxBlogID;
        private Button buttonViewCheck;
        private DateTimePicker dateTimePickerSDay;
        private DateTimePicker dateTimePickerEDay;
        private Label labelBlogUrl;
        private Label labelMark;
        private Button buttonCANCEL;
        private ComboBox comboBoxBlogDate;
        private Label label8;
        private Label label9;
        private ComboBox comboBoxBlogSelect;
        private Label label10;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button buttonMultiRead;
        private Label label7;
        private ComboBox comboBoxJunjo;
        private Label label11;
        private ComboBox comboBoxBlogStatus;
        private Button buttonHistClr;
        private Button buttonHelp;
        private CheckBox checkBoxEmojiSave;
        private Label label12;
    }
}
