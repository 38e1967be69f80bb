namespace Zaltero
{
    partial class FormSettings
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPagePath = new System.Windows.Forms.TabPage();
            this.groupBoxDirectory = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonOpenLyricDirectory = new System.Windows.Forms.Button();
            this.textBoxLyricDirectory = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOpenVoiceDirectory = new System.Windows.Forms.Button();
            this.textBoxVoiceDirectory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOpenMusicDirectory = new System.Windows.Forms.Button();
            this.textBoxMusicDirectory = new System.Windows.Forms.TextBox();
            this.tabPageDecoder = new System.Windows.Forms.TabPage();
            this.groupBoxLinkDeleteRule = new System.Windows.Forms.GroupBox();
            this.radioButtonDelRuleAccessTime = new System.Windows.Forms.RadioButton();
            this.radioButtonDelRuleCreationTime = new System.Windows.Forms.RadioButton();
            this.numericUpDownDocodingNFilesControl = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDocodingSizeControl = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDeleteNotFound = new System.Windows.Forms.CheckBox();
            this.checkBoxDecodingNFilesControl = new System.Windows.Forms.CheckBox();
            this.checkBoxDocodingSizeControl = new System.Windows.Forms.CheckBox();
            this.checkBoxMonaural = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxOutput = new System.Windows.Forms.GroupBox();
            this.radioButtonOutputDirectory = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectedDirectory = new System.Windows.Forms.RadioButton();
            this.radioButtonSourceDirectory = new System.Windows.Forms.RadioButton();
            this.buttonOpenOutputDirectory = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxDecordingOption = new System.Windows.Forms.TextBox();
            this.textBoxOutputDirectory = new System.Windows.Forms.TextBox();
            this.buttonOpenDecoder = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxDecoder = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.folderBrowserDialogSettings = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialogDecoder = new System.Windows.Forms.OpenFileDialog();
            this.tabControlSettings.SuspendLayout();
            this.tabPagePath.SuspendLayout();
            this.groupBoxDirectory.SuspendLayout();
            this.tabPageDecoder.SuspendLayout();
            this.groupBoxLinkDeleteRule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDocodingNFilesControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDocodingSizeControl)).BeginInit();
            this.groupBoxOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlSettings
            // 
            this.tabControlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlSettings.Controls.Add(this.tabPagePath);
            this.tabControlSettings.Controls.Add(this.tabPageDecoder);
            this.tabControlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.SelectedIndex = 0;
            this.tabControlSettings.Size = new System.Drawing.Size(622, 395);
            this.tabControlSettings.TabIndex = 0;
            // 
            // tabPagePath
            // 
            this.tabPagePath.Controls.Add(this.groupBoxDirectory);
            this.tabPagePath.Location = new System.Drawing.Point(4, 25);
            this.tabPagePath.Name = "tabPagePath";
            this.tabPagePath.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePath.Size = new System.Drawing.Size(614, 366);
            this.tabPagePath.TabIndex = 0;
            this.tabPagePath.Text = "基本";
            this.tabPagePath.UseVisualStyleBackColor = true;
            // 
            // groupBoxDirectory
            // 
            this.groupBoxDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDirectory.AutoSize = true;
            this.groupBoxDirectory.Controls.Add(this.label3);
            this.groupBoxDirectory.Controls.Add(this.buttonOpenLyricDirectory);
            this.groupBoxDirectory.Controls.Add(this.textBoxLyricDirectory);
            this.groupBoxDirectory.Controls.Add(this.label2);
            this.groupBoxDirectory.Controls.Add(this.buttonOpenVoiceDirectory);
            this.groupBoxDirectory.Controls.Add(this.textBoxVoiceDirectory);
            this.groupBoxDirectory.Controls.Add(this.label1);
            this.groupBoxDirectory.Controls.Add(this.buttonOpenMusicDirectory);
            this.groupBoxDirectory.Controls.Add(this.textBoxMusicDirectory);
            this.groupBoxDirectory.Location = new System.Drawing.Point(6, 6);
            this.groupBoxDirectory.Name = "groupBoxDirectory";
            this.groupBoxDirectory.Size = new System.Drawing.Size(602, 166);
            this.groupBoxDirectory.TabIndex = 42;
            this.groupBoxDirectory.TabStop = false;
            this.groupBoxDirectory.Text = "ディレクトリ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 15);
            this.label3.TabIndex = 47;
            this.label3.Text = "歌詞";
            // 
            // buttonOpenLyricDirectory
            // 
            this.buttonOpenLyricDirectory.AutoSize = true;
            this.buttonOpenLyricDirectory.Location = new System.Drawing.Point(570, 120);
            this.buttonOpenLyricDirectory.Name = "buttonOpenLyricDirectory";
            this.buttonOpenLyricDirectory.Size = new System.Drawing.Size(26, 25);
            this.buttonOpenLyricDirectory.TabIndex = 46;
            this.buttonOpenLyricDirectory.Text = "...";
            this.buttonOpenLyricDirectory.UseVisualStyleBackColor = true;
            this.buttonOpenLyricDirectory.Click+=new System.EventHandler(this.buttonOpenLyricDirectory_Click);
            // 
            // textBoxLyricDirectory
            // 
            this.textBoxLyricDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLyricDirectory.Location = new System.Drawing.Point(6, 122);
            this.textBoxLyricDirectory.Name = "textBoxLyricDirectory";
            this.textBoxLyricDirectory.ReadOnly = true;
            this.textBoxLyricDirectory.Size = new System.Drawing.Size(558, 22);
            this.textBoxLyricDirectory.TabIndex = 45;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 15);
            this.label2.TabIndex = 44;
            this.label2.Text = "歌声";
            // 
            // buttonOpenVoiceDirectory
            // 
            this.buttonOpenVoiceDirectory.AutoSize = true;
            this.buttonOpenVoiceDirectory.Location = new System.Drawing.Point(570, 77);
            this.buttonOpenVoiceDirectory.Name = "buttonOpenVoiceDirectory";
            this.buttonOpenVoiceDirectory.Size = new System.Drawing.Size(26, 25);
            this.buttonOpenVoiceDirectory.TabIndex = 43;
            this.buttonOpenVoiceDirectory.Text = "...";
            this.buttonOpenVoiceDirectory.UseVisualStyleBackColor = true;
            this.buttonOpenVoiceDirectory.Click+=new System.EventHandler(this.buttonOpenVoiceDirectory_Click);
            // 
            // textBoxVoiceDirectory
            // 
            this.textBoxVoiceDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxVoiceDirectory.Location = new System.Drawing.Point(6, 79);
            this.textBoxVoiceDirectory.Name = "textBoxVoiceDirectory";
            this.textBoxVoiceDirectory.ReadOnly = true;
            this.textBoxVoiceDirectory.Size = new System.Drawing.Size(558, 22);
            this.textBoxVoiceDirectory.TabIndex = 42;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 15);
            this.label1.TabIndex = 41;
            this.label1.Text = "楽曲";
            // 
            // buttonOpenMusicDirectory
            // 
            this.buttonOpenMusicDirectory.AutoSize = true;
            this.buttonOpenMusicDirectory.Location = new System.Drawing.Point(570, 34);
            this.buttonOpenMusicDirectory.Name = "buttonOpenMusicDirectory";
            this.buttonOpenMusicDirectory.Size = new System.Drawing.Size(26, 25);
            this.buttonOpenMusicDirectory.TabIndex = 40;
            this.buttonOpenMusicDirectory.Text = "...";
            this.buttonOpenMusicDirectory.UseVisualStyleBackColor = true;
            this.buttonOpenMusicDirectory.Click+=new System.EventHandler(this.buttonOpenMusicDirectory_Click);
            // 
            // textBoxMusicDirectory
            // 
            this.textBoxMusicDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMusicDirectory.Location = new System.Drawing.Point(6, 36);
            this.textBoxMusicDirectory.Name = "textBoxMusicDirectory";
            this.textBoxMusicDirectory.ReadOnly = true;
            this.textBoxMusicDirectory.Size = new System.Drawing.Size(558, 22);
            this.textBoxMusicDirectory.TabIndex = 39;
            // 
            // tabPageDecoder
            // 
            this.tabPageDecoder.Controls.Add(this.groupBoxLinkDeleteRule);
            this.tabPageDecoder.Controls.Add(this.numericUpDownDocodingNFilesControl);
            this.tabPageDecoder.Controls.Add(this.numericUpDownDocodingSizeControl);
            this.tabPageDecoder.Controls.Add(this.checkBoxDeleteNotFound);
            this.tabPageDecoder.Controls.Add(this.checkBoxDecodingNFilesControl);
            this.tabPageDecoder.Controls.Add(this.checkBoxDocodingSizeControl);
            this.tabPageDecoder.Controls.Add(this.checkBoxMonaural);
            this.tabPageDecoder.Controls.Add(this.label4);
            this.tabPageDecoder.Controls.Add(this.groupBoxOutput);
            this.tabPageDecoder.Controls.Add(this.buttonOpenOutputDirectory);
            this.tabPageDecoder.Controls.Add(this.label6);
            this.tabPageDecoder.Controls.Add(this.textBoxDecordingOption);
            this.tabPageDecoder.Controls.Add(this.textBoxOutputDirectory);
            this.tabPageDecoder.Controls.Add(this.buttonOpenDecoder);
            this.tabPageDecoder.Controls.Add(this.label5);
            this.tabPageDecoder.Controls.Add(this.textBoxDecoder);
            this.tabPageDecoder.Location = new System.Drawing.Point(4, 25);
            this.tabPageDecoder.Name = "tabPageDecoder";
            this.tabPageDecoder.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDecoder.Size = new System.Drawing.Size(614, 366);
            this.tabPageDecoder.TabIndex = 2;
            this.tabPageDecoder.Text = "デコード";
            this.tabPageDecoder.UseVisualStyleBackColor = true;
            // 
            // groupBoxLinkDeleteRule
            // 
            this.groupBoxLinkDeleteRule.AutoSize = true;
            this.groupBoxLinkDeleteRule.Controls.Add(this.radioButtonDelRuleAccessTime);
            this.groupBoxLinkDeleteRule.Controls.Add(this.radioButtonDelRuleCreationTime);
            this.groupBoxLinkDeleteRule.Location = new System.Drawing.Point(465, 151);
            this.groupBoxLinkDeleteRule.Name = "groupBoxLinkDeleteRule";
            this.groupBoxLinkDeleteRule.Size = new System.Drawing.Size(141, 86);
            this.groupBoxLinkDeleteRule.TabIndex = 60;
            this.groupBoxLinkDeleteRule.TabStop = false;
            this.groupBoxLinkDeleteRule.Text = "削除ルール";
            // 
            // radioButtonDelRuleAccessTime
            // 
            this.radioButtonDelRuleAccessTime.AutoSize = true;
            this.radioButtonDelRuleAccessTime.Location = new System.Drawing.Point(6, 21);
            this.radioButtonDelRuleAccessTime.Name = "radioButtonDelRuleAccessTime";
            this.radioButtonDelRuleAccessTime.Size = new System.Drawing.Size(129, 19);
            this.radioButtonDelRuleAccessTime.TabIndex = 2;
            this.radioButtonDelRuleAccessTime.TabStop = true;
            this.radioButtonDelRuleAccessTime.Text = "古いアクセス日時";
            this.radioButtonDelRuleAccessTime.UseVisualStyleBackColor = true;
            // 
            // radioButtonDelRuleCreationTime
            // 
            this.radioButtonDelRuleCreationTime.AutoSize = true;
            this.radioButtonDelRuleCreationTime.Location = new System.Drawing.Point(6, 46);
            this.radioButtonDelRuleCreationTime.Name = "radioButtonDelRuleCreationTime";
            this.radioButtonDelRuleCreationTime.Size = new System.Drawing.Size(115, 19);
            this.radioButtonDelRuleCreationTime.TabIndex = 1;
            this.radioButtonDelRuleCreationTime.TabStop = true;
            this.radioButtonDelRuleCreationTime.Text = "古い作成日時";
            this.radioButtonDelRuleCreationTime.UseVisualStyleBackColor = true;
            // 
            // numericUpDownDocodingNFilesControl
            // 
            this.numericUpDownDocodingNFilesControl.Location = new System.Drawing.Point(341, 197);
            this.numericUpDownDocodingNFilesControl.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            0});
            this.numericUpDownDocodingNFilesControl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownDocodingNFilesControl.Name = "numericUpDownDocodingNFilesControl";
            this.numericUpDownDocodingNFilesControl.Size = new System.Drawing.Size(120, 22);
            this.numericUpDownDocodingNFilesControl.TabIndex = 59;
            this.numericUpDownDocodingNFilesControl.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // numericUpDownDocodingSizeControl
            // 
            this.numericUpDownDocodingSizeControl.Location = new System.Drawing.Point(341, 172);
            this.numericUpDownDocodingSizeControl.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            0});
            this.numericUpDownDocodingSizeControl.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownDocodingSizeControl.Name = "numericUpDownDocodingSizeControl";
            this.numericUpDownDocodingSizeControl.Size = new System.Drawing.Size(120, 22);
            this.numericUpDownDocodingSizeControl.TabIndex = 58;
            this.numericUpDownDocodingSizeControl.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            // 
            // checkBoxDeleteNotFound
            // 
            this.checkBoxDeleteNotFound.AutoSize = true;
            this.checkBoxDeleteNotFound.Location = new System.Drawing.Point(6, 223);
            this.checkBoxDeleteNotFound.Name = "checkBoxDeleteNotFound";
            this.checkBoxDeleteNotFound.Size = new System.Drawing.Size(145, 19);
            this.checkBoxDeleteNotFound.TabIndex = 57;
            this.checkBoxDeleteNotFound.Text = "リンク切れは即削除";
            this.checkBoxDeleteNotFound.UseVisualStyleBackColor = true;
            // 
            // checkBoxDecodingNFilesControl
            // 
            this.checkBoxDecodingNFilesControl.AutoSize = true;
            this.checkBoxDecodingNFilesControl.Location = new System.Drawing.Point(6, 198);
            this.checkBoxDecodingNFilesControl.Name = "checkBoxDecodingNFilesControl";
            this.checkBoxDecodingNFilesControl.Size = new System.Drawing.Size(269, 19);
            this.checkBoxDecodingNFilesControl.TabIndex = 56;
            this.checkBoxDecodingNFilesControl.Text = "デコード後の Wave ファイルの総数を制限";
            this.checkBoxDecodingNFilesControl.UseVisualStyleBackColor = true;
            // 
            // checkBoxDocodingSizeControl
            // 
            this.checkBoxDocodingSizeControl.AutoSize = true;
            this.checkBoxDocodingSizeControl.Location = new System.Drawing.Point(6, 173);
            this.checkBoxDocodingSizeControl.Name = "checkBoxDocodingSizeControl";
            this.checkBoxDocodingSizeControl.Size = new System.Drawing.Size(326, 19);
            this.checkBoxDocodingSizeControl.TabIndex = 55;
            this.checkBoxDocodingSizeControl.Text = "デコード後の Wave ファイルの総サイズを制限（MB）";
            this.checkBoxDocodingSizeControl.UseVisualStyleBackColor = true;
            // 
            // checkBoxMonaural
            // 
            this.checkBoxMonaural.AutoSize = true;
            this.checkBoxMonaural.Location = new System.Drawing.Point(6, 147);
            this.checkBoxMonaural.Name = "checkBoxMonaural";
            this.checkBoxMonaural.Size = new System.Drawing.Size(402, 19);
            this.checkBoxMonaural.TabIndex = 54;
            this.checkBoxMonaural.Text = "モノラルで保存（ボーカル抽出できなくなりますがサイズは約半分）";
            this.checkBoxMonaural.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 15);
            this.label4.TabIndex = 53;
            this.label4.Text = "デコード先";
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.AutoSize = true;
            this.groupBoxOutput.Controls.Add(this.radioButtonOutputDirectory);
            this.groupBoxOutput.Controls.Add(this.radioButtonSelectedDirectory);
            this.groupBoxOutput.Controls.Add(this.radioButtonSourceDirectory);
            this.groupBoxOutput.Location = new System.Drawing.Point(467, 6);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Size = new System.Drawing.Size(141, 111);
            this.groupBoxOutput.TabIndex = 53;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "デコード先";
            // 
            // radioButtonOutputDirectory
            // 
            this.radioButtonOutputDirectory.AutoSize = true;
            this.radioButtonOutputDirectory.Location = new System.Drawing.Point(6, 46);
            this.radioButtonOutputDirectory.Name = "radioButtonOutputDirectory";
            this.radioButtonOutputDirectory.Size = new System.Drawing.Size(100, 19);
            this.radioButtonOutputDirectory.TabIndex = 2;
            this.radioButtonOutputDirectory.TabStop = true;
            this.radioButtonOutputDirectory.Text = "下記で設定";
            this.radioButtonOutputDirectory.UseVisualStyleBackColor = true;
            // 
            // radioButtonSelectedDirectory
            // 
            this.radioButtonSelectedDirectory.AutoSize = true;
            this.radioButtonSelectedDirectory.Location = new System.Drawing.Point(6, 71);
            this.radioButtonSelectedDirectory.Name = "radioButtonSelectedDirectory";
            this.radioButtonSelectedDirectory.Size = new System.Drawing.Size(104, 19);
            this.radioButtonSelectedDirectory.TabIndex = 1;
            this.radioButtonSelectedDirectory.TabStop = true;
            this.radioButtonSelectedDirectory.Text = "いちいち設定";
            this.radioButtonSelectedDirectory.UseVisualStyleBackColor = true;
            // 
            // radioButtonSourceDirectory
            // 
            this.radioButtonSourceDirectory.AutoSize = true;
            this.radioButtonSourceDirectory.Location = new System.Drawing.Point(6, 21);
            this.radioButtonSourceDirectory.Name = "radioButtonSourceDirectory";
            this.radioButtonSourceDirectory.Size = new System.Drawing.Size(104, 19);
            this.radioButtonSourceDirectory.TabIndex = 0;
            this.radioButtonSourceDirectory.TabStop = true;
            this.radioButtonSourceDirectory.Text = "元ディレクトリ";
            this.radioButtonSourceDirectory.UseVisualStyleBackColor = true;
            // 
            // buttonOpenOutputDirectory
            // 
            this.buttonOpenOutputDirectory.AutoSize = true;
            this.buttonOpenOutputDirectory.Location = new System.Drawing.Point(435, 105);
            this.buttonOpenOutputDirectory.Name = "buttonOpenOutputDirectory";
            this.buttonOpenOutputDirectory.Size = new System.Drawing.Size(26, 25);
            this.buttonOpenOutputDirectory.TabIndex = 52;
            this.buttonOpenOutputDirectory.Text = "...";
            this.buttonOpenOutputDirectory.UseVisualStyleBackColor = true;
            this.buttonOpenOutputDirectory.Click+=new System.EventHandler(this.buttonOpenOutputDirectory_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(135, 15);
            this.label6.TabIndex = 52;
            this.label6.Text = "コマンドラインオプション";
            // 
            // textBoxDecordingOption
            // 
            this.textBoxDecordingOption.Location = new System.Drawing.Point(6, 64);
            this.textBoxDecordingOption.Name = "textBoxDecordingOption";
            this.textBoxDecordingOption.Size = new System.Drawing.Size(423, 22);
            this.textBoxDecordingOption.TabIndex = 51;
            // 
            // textBoxOutputDirectory
            // 
            this.textBoxOutputDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOutputDirectory.Location = new System.Drawing.Point(6, 107);
            this.textBoxOutputDirectory.Name = "textBoxOutputDirectory";
            this.textBoxOutputDirectory.ReadOnly = true;
            this.textBoxOutputDirectory.Size = new System.Drawing.Size(423, 22);
            this.textBoxOutputDirectory.TabIndex = 51;
            // 
            // buttonOpenDecoder
            // 
            this.buttonOpenDecoder.AutoSize = true;
            this.buttonOpenDecoder.Location = new System.Drawing.Point(435, 19);
            this.buttonOpenDecoder.Name = "buttonOpenDecoder";
            this.buttonOpenDecoder.Size = new System.Drawing.Size(26, 25);
            this.buttonOpenDecoder.TabIndex = 49;
            this.buttonOpenDecoder.Text = "...";
            this.buttonOpenDecoder.UseVisualStyleBackColor = true;
            this.buttonOpenDecoder.Click+=new System.EventHandler(this.buttonOpenDecoder_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 15);
            this.label5.TabIndex = 50;
            this.label5.Text = "デコーダー";
            // 
            // textBoxDecoder
            // 
            this.textBoxDecoder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDecoder.Location = new System.Drawing.Point(6, 21);
            this.textBoxDecoder.Name = "textBoxDecoder";
            this.textBoxDecoder.ReadOnly = true;
            this.textBoxDecoder.Size = new System.Drawing.Size(423, 22);
            this.textBoxDecoder.TabIndex = 48;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(543, 401);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(462, 401);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click+=new System.EventHandler(this.buttonOK_Click);
            // 
            // openFileDialogDecoder
            // 
            this.openFileDialogDecoder.DefaultExt = "exe";
            this.openFileDialogDecoder.Filter = "実行可能ファイル(*.exe)|*.exe|すべてのファイル(*.*)|*.*";
            this.openFileDialogDecoder.Title = "デコーダーを設定する";
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 436);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.tabControlSettings);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSettings";
            this.Text = "設定";
            this.tabControlSettings.ResumeLayout(false);
            this.tabPagePath.ResumeLayout(false);
            this.tabPagePath.PerformLayout();
            this.groupBoxDirectory.ResumeLayout(false);
            this.groupBoxDirectory.PerformLayout();
            this.tabPageDecoder.ResumeLayout(false);
            this.tabPageDecoder.PerformLayout();
            this.groupBoxLinkDeleteRule.ResumeLayout(false);
            this.groupBoxLinkDeleteRule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDocodingNFilesControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDocodingSizeControl)).EndInit();
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPagePath;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOpenMusicDirectory;
        private System.Windows.Forms.TextBox textBoxMusicDirectory;
        private System.Windows.Forms.GroupBox groupBoxDirectory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonOpenLyricDirectory;
        private System.Windows.Forms.TextBox textBoxLyricDirectory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonOpenVoiceDirectory;
        private System.Windows.Forms.TextBox textBoxVoiceDirectory;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSettings;
        private System.Windows.Forms.OpenFileDialog openFileDialogDecoder;
        private System.Windows.Forms.TabPage tabPageDecoder;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonOpenOutputDirectory;
        private System.Windows.Forms.TextBox textBoxOutputDirectory;
        private System.Windows.Forms.CheckBox checkBoxMonaural;
        private System.Windows.Forms.GroupBox groupBoxOutput;
        private System.Windows.Forms.RadioButton radioButtonOutputDirectory;
        private System.Windows.Forms.RadioButton radioButtonSelectedDirectory;
        private System.Windows.Forms.RadioButton radioButtonSourceDirectory;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxDecordingOption;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonOpenDecoder;
        private System.Windows.Forms.TextBox textBoxDecoder;
        private System.Windows.Forms.CheckBox checkBoxDocodingSizeControl;
        private System.Windows.Forms.CheckBox checkBoxDeleteNotFound;
        private System.Windows.Forms.CheckBox checkBoxDecodingNFilesControl;
        private System.Windows.Forms.NumericUpDown numericUpDownDocodingNFilesControl;
        private System.Windows.Forms.NumericUpDown numericUpDownDocodingSizeControl;
        private System.Windows.Forms.GroupBox groupBoxLinkDeleteRule;
        private System.Windows.Forms.RadioButton radioButtonDelRuleAccessTime;
        private System.Windows.Forms.RadioButton radioButtonDelRuleCreationTime;
    }
}
