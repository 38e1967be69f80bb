/*
 * Plays a song through MCI, records the singer into temp.wav and scores the recording against the
 * song. It also keeps the window layout in step with the View menu and the lyrics panel.
 * OpenWaveFile decodes an MP3 with an external tool when needed, reads the WAV with the RIFF
 * parser here and builds _vocal. The Recording and rescoring paths both need that object. The
 * WaveMode setter is the single state machine for play, pause, record and stop, and
 * UpdateControlEnabled turns the buttons and the position timer on or off from the new mode. The
 * _start field carries the song sample offset from the slider to CalcPoints and back, while the
 * lyric and decode link tables are loaded from the roaming AppData folder at startup and written
 * back when the form closes.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.Diagnostics;

namespace Zaltero
{

	/// <summary>
	/// メイン画面
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{

		/// <summary>
		/// スクロールバーの種類
		/// </summary>
		public enum ScrollBarKind : int
		{
			/// <summary>
			/// These values are passed unchanged as the bar selector of GetScrollPos and
			/// GetScrollRange, so they must stay 0 and 1.
			/// </summary>
			Horizonal = 0,
			Vertical = 1,
		}

		#region 内部クラス

		/// <summary>
		/// File.GetxxxTime の復帰値と引数を持つデリゲート
		/// </summary>
		private delegate DateTime DgGetTimeStamp(string path);

		#endregion

		#region フィールド

		/// <summary>
		/// ドレミ画面
		/// </summary>
		private FormDoremi _doremi;

		/// <summary>
		/// 歌声信号
		/// </summary>
		private FFT _vocal;

		/// <summary>
		/// プレイヤー状態
		/// </summary>
		private WaveModes _mode;

		/// <summary>
		/// プレイヤー経過時間サーチ用バッファ
		/// </summary>
		private StringBuilder _crtime;

		/// <summary>
		/// 歌詞リスト
		/// </summary>
		private Hashtable _lyrics;

		/// <summary>
		/// Wave リスト
		/// </summary>
		private Hashtable _waves;

		/// <summary>
		/// 開いた楽曲ファイル名
		/// </summary>
		private string _musicfile;

		/// <summary>
		/// 抽出された歌声波形
		/// </summary>
		private Int16[] _voices;

		/// <summary>
		/// 歌声読み込み開始位置
		/// </summary>
		private uint _start;

		/// <summary>
		/// デコードした Wave ファイルの合計サイズ
		/// </summary>
		private double _wavessize;

		/// <summary>
		/// デコードした Wave ファイルの数
		/// </summary>
		private uint _wavesnfiles;

		#endregion

		#region コンポーネント

		/// <summary>
		/// 必要なコンポーネントを格納します
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFileName;
		private System.Windows.Forms.MenuStrip menuStripMain;
		private System.Windows.Forms.ToolStripMenuItem menuItemFile;
		private System.Windows.Forms.ToolStripMenuItem menuItemOpenWave;
		private System.Windows.Forms.OpenFileDialog openFileDialogWave;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarMain;
		private System.Windows.Forms.ComboBox comboBoxSamplings;
		private System.Windows.Forms.TextBox textBoxTimeSpan;
		private System.Windows.Forms.NumericUpDown numericUpDownFLow;
		private System.Windows.Forms.NumericUpDown numericUpDownFHigh;
		private System.Windows.Forms.TextBox textBoxThreshhold;
		private System.Windows.Forms.NumericUpDown numericUpDownPeaks;
		private System.Windows.Forms.Button buttonRec;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSamplings;
		/// <summary>
		/// Maximum 32 is the slider range that GetCurrentVolume and SetVolume scale the 0 to 0xFFFF
		/// device level against.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarVolume;
		private System.Windows.Forms.NumericUpDown numericUpDownKeyRange;
		private System.Windows.Forms.Button buttonPlay;
		private System.Windows.Forms.Button buttonPause;
		/// <summary>
		/// Value is the song position in tenths of a second; multiplying by 100 gives the
		/// millisecond position used in MCI seek commands.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarTime;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTime;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLength;
		/// <summary>
		/// Enabled only while playing or recording, as set by UpdateControlEnabled, so ticks never
		/// poll a stopped device.
		/// </summary>
		private System.Windows.Forms.Timer timerMain;
		private System.Windows.Forms.GroupBox groupBoxOpenParam;
		private System.Windows.Forms.CheckBox checkBoxExtraction;
		private System.Windows.Forms.Button buttonOpenParamOpen;
		private System.Windows.Forms.Button buttonReOpen;
		private System.Windows.Forms.Button buttonRecParamOpen;
		private System.Windows.Forms.GroupBox groupBoxRecParam;
		private System.Windows.Forms.Button buttonReCalc;
		private System.Windows.Forms.ComboBox comboBoxCalcSamplings;
		private System.Windows.Forms.TextBox textBoxCalcTimeSpan;
		private System.Windows.Forms.NumericUpDown numericUpDownCalcFLow;
		private System.Windows.Forms.NumericUpDown numericUpDownCalcFHigh;
		private System.Windows.Forms.TextBox textBoxCalcThreshhold;
		/// <summary>
		/// Its Maximum is reset on every song open, so the peak count chosen for scoring depends on
		/// how the song was read.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownCalcPeaks;
		private System.Windows.Forms.Panel panelControl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel panelExtraction;
		private System.Windows.Forms.Button buttonOpenVoiceFile;
		private System.Windows.Forms.TextBox textBoxVoiceFile;
		private System.Windows.Forms.CheckBox checkBoxUsingWavFile;
		private System.Windows.Forms.SaveFileDialog saveFileDialogVoice;
		private System.Windows.Forms.ToolStripMenuItem menuItemSaveVoice;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numericUpDownThreads;
		/// <summary>
		/// Hosts labelKey as a child control, so the key label moves with the score label.
		/// </summary>
		private System.Windows.Forms.Label labelScore;
		private System.Windows.Forms.Button buttonLyricOpen;
		private System.Windows.Forms.GroupBox groupBoxLyric;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button buttonOpenLyricFile;
		private System.Windows.Forms.TextBox textBoxLyricFile;
		/// <summary>
		/// Scrolled by timerMain_Tick when the auto scroll toggle is on.
		/// </summary>
		private System.Windows.Forms.RichTextBox richTextBoxLyric;
		private System.Windows.Forms.CheckBox checkBoxAutoLink;
		private System.Windows.Forms.OpenFileDialog openFileDialogLyric;
		private System.Windows.Forms.Button buttonApplyLyricLink;
		private System.Windows.Forms.CheckBox checkBoxAutoScroll;
		private System.Windows.Forms.ToolStripMenuItem menuItemView;
		private System.Windows.Forms.ToolStripMenuItem menuItemOpenParam;
		private System.Windows.Forms.ToolStripMenuItem menuItemCalcParam;
		private System.Windows.Forms.ToolStripMenuItem menuItemLyric;
		private System.Windows.Forms.Panel panelScoreCtrl;
		private System.Windows.Forms.Label labelKey;
		private System.Windows.Forms.ToolStripMenuItem menuItemSaveLyric;
		private System.Windows.Forms.SaveFileDialog saveFileDialogLyric;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuItemSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuItemExit;
		private System.Windows.Forms.Button buttonOpenDoremi;
		private System.Windows.Forms.NumericUpDown numericUpDownKeySize;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ToolTip toolTipMain;

		#endregion

		/// <summary>
		/// 初期化する
		/// </summary>
		public FormMain()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Control.Controls.Contains(Control c) が使いたいので……
			labelScore.Controls.Add(labelKey);
			// labelKey was placed in panelScoreCtrl coordinates; after moving it into labelScore
			// its position is shifted by labelScore's offset, so designer point (59,29) becomes
			// (56,23) inside the score label.
			labelKey.Left -= labelScore.Left;
			labelKey.Top -= labelScore.Top;

			// The note view stays null until CalcPoints builds one, which OpenDoremi relies on.
			_doremi = null;
			_vocal = null;
			// Capacity 256 is the reply buffer length handed to the MCI status command in
			// timerMain_Tick.
			_crtime = new StringBuilder(256);
			_lyrics = new Hashtable();
			_waves = new Hashtable();
			_mode = WaveModes.Stoped;
			// menuItemOpenWave_Click uses this path's folder only when File.Exists holds for it,
			// otherwise the configured music folder.
			_musicfile = "tear";

			// 現在のボリュームを設定
			GetCurrentVolume();

			// 歌詞とデコード先のリンクを読み込む
			ReadLinksList("lyrics.txt", _lyrics);
			// The decode table must be loaded before CheckSizeAndNFiles, which may prune stale
			// links and ask to delete old decoded files right at startup.
			ReadLinksList("waves.txt", _waves);
			// Recomputes _wavessize and _wavesnfiles from the loaded table before any limit is
			// checked.
			CheckSizeAndNFiles(_waves);

			// 開く/録画設定は隠しとく
			groupBoxOpenParam.Visible = false;
			// Only the toggle buttons of both detail panels show at first; the next assignment
			// unchecks the lyrics menu, whose CheckedChanged handler calls ReLocateControls and
			// shrinks the window to the compact layout.
			groupBoxRecParam.Visible = false;

			// 歌詞は隠しとく
			menuItemLyric.Checked = false;
		}

		#region カスタム プロパティ

		/// <summary>
		/// プレイヤーの状態を取得、設定する
		/// </summary>
		private WaveModes WaveMode
		{
			// Reads the stored mode without side effects; UpdateControlEnabled calls this getter
			// repeatedly.
			get
			{
				return _mode;
			}
			// Each branch sends its MCI commands, then stores _mode, then calls
			// UpdateControlEnabled, which reads WaveMode back, so _mode must be updated before
			// that call; requests that do not fit the current mode are ignored.
			set
			{
				switch (value)
				{

					case WaveModes.Playing:
						// The status label holds a path only after OpenWaveFile succeeded, so play
						// requests before any song is opened do nothing; from Paused the same play
						// command resumes at the held position.
						if (File.Exists(toolStripStatusLabelFileName.Text))
						{
							mciSendString("play zaltero_music", null, 0, IntPtr.Zero);
							_mode = WaveModes.Playing;
							UpdateControlEnabled();
							// With auto link on, the lyric file now shown is linked to this song's
							// key in _lyrics.
							if (checkBoxAutoLink.Checked) UpdateLinks(toolStripStatusLabelFileName.Text, textBoxLyricFile.Text, _lyrics);
						}
						break;

					case WaveModes.Recording:
						// Unchecking this makes a later rescore use the fresh temp.wav rather than
						// a chosen file.
						checkBoxUsingWavFile.Checked = false;
						if (File.Exists(toolStripStatusLabelFileName.Text))
						{
							// 録音開始。停止が押されたら判定して結果表示
							uint samplingrate = _vocal.SamplingRate;
							mciSendString("open new type waveaudio alias zaltero_rec", null, 0, IntPtr.Zero);
							// The recording is mono 16-bit at the song's rate, for example 44100
							// Hz gives 88200 bytes per second and block alignment 2, so recorded
							// samples line up one to one with song samples.
							mciSendString("set zaltero_rec channels 1 samplespersec " + samplingrate.ToString() + " bytespersec " + (samplingrate * 2).ToString() + " alignment 2 bitspersample 16", null, 0, IntPtr.Zero);
							// Slider tenths times 100 give milliseconds, so slider value 125 seeks
							// to 12500 ms.
							int pos = trackBarTime.Value * 100;
							mciSendString("seek zaltero_music to " + pos.ToString(), null, 0, IntPtr.Zero);
							// Converts the slider position to a sample index in the song; with
							// 44100 Hz and value 125 this is 44100 * 125 / 10 = 551250, computed
							// in long so the product of the uint rate and the int value cannot
							// wrap.
							_start = (uint) (((long) _vocal.SamplingRate * trackBarTime.Value) / 10);
							// Recording is started before the song so the capture is already
							// running when playback begins.
							mciSendString("record zaltero_rec", null, 0, IntPtr.Zero);
							mciSendString("play zaltero_music", null, 0, IntPtr.Zero);
							_mode = WaveModes.Recording;
							UpdateControlEnabled();
						}
						break;

					case WaveModes.Stoped:
						// Stopping playback or a pause also rewinds the song to the start.
						if (_mode == WaveModes.Playing || _mode == WaveModes.Paused)
						{
							// 再生の停止
							mciSendString("stop zaltero_music", null, 0, IntPtr.Zero);
							_mode = value;
							UpdateControlEnabled();
							// Setting the slider fires trackBarTime_ValueChanged, which resets the
							// elapsed time label to 00:00.0.
							trackBarTime.Value = 0;
							mciSendString("seek zaltero_music to 0", null, 0, IntPtr.Zero);
						}
						else if (_mode == WaveModes.Recording)
						{
							// 録音の停止
							mciSendString("stop zaltero_rec", null, 0, IntPtr.Zero);
							// Both devices are stopped before the recording is saved, so the saved
							// file ends where the song stopped.
							mciSendString("stop zaltero_music", null, 0, IntPtr.Zero);
							// The capture is written to temp.wav in the current directory, the
							// same name CalcPoints, rescoring, voice saving and FormClosed use.
							mciSendString("save zaltero_rec temp.wav", null, 0, IntPtr.Zero);
							// Closing the recording alias lets the next Recording request open a
							// fresh one under the same name.
							mciSendString("close zaltero_rec", null, 0, IntPtr.Zero);
							// 一応コントロールは戻す
							_mode = value;
							// Controls are released before scoring, since CalcPoints runs on the
							// UI thread and can take a while.
							UpdateControlEnabled();
							// 採点する
							CalcPoints("temp.wav");
							// The inverse of the conversion at the start of recording, so 551250 *
							// 10 / 44100 returns the slider to 125; CalcPoints may have reset
							// _start to 0, which moves the slider to the start.
							int pos = (int) ((_start * 10) / _vocal.SamplingRate);
							trackBarTime.Value = pos;
							mciSendString("seek zaltero_music to " + (pos * 100).ToString(), null, 0, IntPtr.Zero);
						}
						else
						{
							// 停止中なら状態だけ更新する
							_mode = value;
							// Stop while already stopped only refreshes the controls.
							UpdateControlEnabled();
						}
						break;

					case WaveModes.Paused:
						// Pause is honoured only during playback; requests from Stoped or
						// Recording are ignored.
						if (_mode == WaveModes.Playing)
						{
							mciSendString("pause zaltero_music", null, 0, IntPtr.Zero);
							_mode = value;
							UpdateControlEnabled();
						}
						break;

				}
			}
		}

		#endregion

		#region カスタム メソッド

		/// <summary>
		/// 歌詞ファイルのリンクを更新する
		/// </summary>
		/// <param name="music">楽曲名</param>
		/// <param name="link">楽曲に対応した歌詞ファイル名</param>
		/// <param name="list">テーブル</param>
		private void UpdateLinks(string music, string link, Hashtable list)
		{
			// The key is the folder plus the file name without extension, so dir\song.wav and
			// dir\song.mp3 share the key dir\song.
			string key = Path.GetDirectoryName(music);
			key += "\\" + Path.GetFileNameWithoutExtension(music);

			// もうリストに登録されていたら更新、まだだったら登録する
			if (list.ContainsKey(key)) list[key] = link;
			else list.Add(key, link);
		}

		/// <summary>
		/// ファイル名の重複を確認し、ディレクトリが同じ場合は登録しているリンクを返す
		/// </summary>
		/// <param name="key">チェックするファイル名</param>
		/// <param name="list">チェックする</param>
		/// <returns>登録されているファイル名（パス含む）を返す。未登録の場合 string.Empty</returns>
		private string ContainsKey(string key, Hashtable list)
		{
			// Builds the key the same way as UpdateLinks, so a decoded file recorded under an MP3
			// path is found again from that same path.
			string hash = Path.GetDirectoryName(key);
			hash += "\\" + Path.GetFileNameWithoutExtension(key);
			if (list.ContainsKey(hash)) return (string) list[hash];
			else return string.Empty;
		}

		/// <summary>
		/// パネルが見えたり隠れたりしたのでコントロールの配置を更新する
		/// </summary>
		private void ReLocateControls()
		{
			// Each toggle button shows only while its View menu item is checked, and unchecking a
			// menu also collapses its panel.
			buttonOpenParamOpen.Visible = menuItemOpenParam.Checked;
			if (!menuItemOpenParam.Checked) groupBoxOpenParam.Visible = false;
			buttonRecParamOpen.Visible = menuItemCalcParam.Checked;
			if (!menuItemCalcParam.Checked) groupBoxRecParam.Visible = false;
			buttonLyricOpen.Visible = menuItemLyric.Checked;
			groupBoxLyric.Visible = menuItemLyric.Checked;

			// 詳細設定ボタンの上下位置を再配置
			if (menuItemOpenParam.Checked)
			{
				// With the reading panel expanded, the scoring button and group sit at their
				// designer positions 254 and 259; collapsed, they move up to 67 and 72 just under
				// the reading button.
				if (groupBoxOpenParam.Visible)
				{
					buttonRecParamOpen.Top = 254;
					groupBoxRecParam.Top = 259;
					// Provisional position for the score panel, overwritten below when the scoring
					// menu is also checked.
					panelScoreCtrl.Top = groupBoxOpenParam.Top + groupBoxOpenParam.Height + 6;
				}
				else
				{
					buttonRecParamOpen.Top = 67;
					groupBoxRecParam.Top = 72;
					panelScoreCtrl.Top = buttonOpenParamOpen.Top + buttonOpenParamOpen.Height + 6;
				}
				if (menuItemCalcParam.Checked)
				{
					// The score panel goes 6 pixels below whichever scoring control is lowest, the
					// expanded group or just its button.
					if (groupBoxRecParam.Visible) panelScoreCtrl.Top = groupBoxRecParam.Top + groupBoxRecParam.Height + 6;
					else panelScoreCtrl.Top = buttonRecParamOpen.Top + buttonRecParamOpen.Height + 6;
				}
			}
			else
			{
				// Without the reading menu the scoring controls take the reading controls' place
				// at the top.
				buttonRecParamOpen.Top = buttonOpenParamOpen.Top;
				groupBoxRecParam.Top = groupBoxOpenParam.Top;
				if (menuItemCalcParam.Checked)
				{
					if (groupBoxRecParam.Visible) panelScoreCtrl.Top = groupBoxRecParam.Top + groupBoxRecParam.Height + 6;
					else panelScoreCtrl.Top = buttonRecParamOpen.Top + buttonRecParamOpen.Height + 6;
				}
				else panelScoreCtrl.Top = buttonOpenParamOpen.Top;
			}

			// 最初の位置を保存しておいて最後にそっち基準にして再配置
			int firstheight = panelScoreCtrl.Top;

			// 歌詞ウィンドウの表示
			if (!menuItemLyric.Checked)
			{
				// Lyrics hidden gives the compact 370-wide window; 171 pixels below the score
				// panel's top leave room for that panel, the time slider and the status strip.
				toolStripStatusLabelSamplings.Visible = false;
				toolStripProgressBarMain.Width = 50;
				this.Width = 370;
				this.Height = panelScoreCtrl.Top + 171;
			}
			else if (!menuItemOpenParam.Checked && !menuItemCalcParam.Checked)
			{
				// Lyrics shown with both detail menus off puts the lyrics box in the left column
				// and pins the score panel back at its designer top of 529 in a 484 by 700 window.
				toolStripStatusLabelSamplings.Visible = true;
				toolStripProgressBarMain.Width = 100;
				firstheight = 529;
				this.Width = 484;
				this.Height = 700;
				buttonLyricOpen.Left = buttonOpenParamOpen.Left;
				groupBoxLyric.Left = groupBoxOpenParam.Left;
				groupBoxLyric.Width = 444;
				// The lyrics box fills down to 177 pixels above the window bottom, for example 700
				// - 177 - 40 = 483 when its top is 40.
				groupBoxLyric.Height = this.Height - 177 - groupBoxLyric.Top;
			}
			else
			{
				// With any detail menu on, the lyrics box sits in a right column beside the
				// controls in an 820-wide window.
				toolStripStatusLabelSamplings.Visible = true;
				toolStripProgressBarMain.Width = 100;
				this.Width = 820;
				this.Height = panelScoreCtrl.Top + 171;
				buttonLyricOpen.Left = 356;
				groupBoxLyric.Left = 348;
				groupBoxLyric.Width = 444;
				// Resizing the window moves the bottom-anchored score panel, so after this branch
				// its Top is put back from firstheight.
				groupBoxLyric.Height = this.Height - 150;
			}

			// 再配置
			panelScoreCtrl.Top = firstheight;
		}

		/// <summary>
		/// 指定したオブジェクトを指定した Wave ファイルへデコードする
		/// </summary>
		/// <param name="cmdline">デコーダーのコマンドライン</param>
		/// <param name="output">出力ファイル</param>
		private void DecodeToWav(string cmdline, string output)
		{
			// Runs the decoder named in the settings with the given arguments, from the decoder's
			// own folder and without a window, and blocks the UI thread until it exits.
			Process proc = new Process();
			ProcessStartInfo si = proc.StartInfo;

			si.FileName = Properties.Settings.Default.PathDecoder;
			si.Arguments = cmdline;
			si.RedirectStandardInput = false;
			si.RedirectStandardOutput = false;
			// Shell execution is turned off so the process can be started hidden with
			// CreateNoWindow.
			si.UseShellExecute = false;
			si.CreateNoWindow = true;
			si.ErrorDialog = true;
			si.ErrorDialogParentHandle = this.Handle;
			si.Verb = "Open";
			si.WorkingDirectory = Path.GetDirectoryName(Properties.Settings.Default.PathDecoder);
			si.WindowStyle = ProcessWindowStyle.Hidden;

			proc.EnableRaisingEvents = false;

			proc.Start();
			proc.WaitForExit();  // 終了を待機していないと複数ファイルの同時デコードに失敗する
			proc.Close();
			proc.Dispose();

			// ReadWaveFile reads the freshly written output, and a stereo file is rewritten in
			// place as mono through WriteWaveFile's averaging branch. A missing output is left to
			// the caller's check.
			if (Properties.Settings.Default.DecodingMonaural && File.Exists(output))
			{
				// モノラルを前提としている
				ushort chs;
				uint sr;

				// 生成した Wave を読み取る
				short[][] wave = ReadWaveFile(output, out chs, out sr);

				// 読めたステレオだったら
				if (wave != null && chs == 2)
				{
					// モノラルにして書き直す
					WriteWaveFile(output, wave, 1, sr);
				}
			}
		}

		/// <summary>
		/// コントロールの利用可能状態を更新する
		/// </summary>
		private void UpdateControlEnabled()
		{
			// Stoped allows play and record, Playing allows pause and stop, Paused allows play,
			// record and stop, and Recording allows only stop with the time slider locked.
			buttonPlay.Enabled = WaveMode == WaveModes.Paused || WaveMode == WaveModes.Stoped;
			buttonPause.Enabled = WaveMode == WaveModes.Playing;
			buttonRec.Enabled = WaveMode != WaveModes.Playing && WaveMode != WaveModes.Recording;
			buttonStop.Enabled = !(WaveMode == WaveModes.Stoped);
			trackBarTime.Enabled = !(WaveMode == WaveModes.Recording);
			// The timer runs only while the song position is moving, which is when timerMain_Tick
			// has work to do.
			timerMain.Enabled = WaveMode == WaveModes.Playing || WaveMode == WaveModes.Recording;
		}

		/// <summary>
		/// 現在のボリュームをトラックバーに反映する
		/// </summary>
		private void GetCurrentVolume()
		{
			// IntPtr.Zero addresses the default wave output device for both volume calls.
			uint v = 0;
			waveOutGetVolume(IntPtr.Zero, out v);
			// The low word is the left channel level, 0 to 0xFFFF. It is scaled to the slider
			// range and rounded, for example 0x8000 * 32 / 0xFFFF = 16, so the level that
			// SetVolume wrote (2047 a step) reads back as the same step.
			ushort left = (ushort) (v & 0x0000FFFF);

			trackBarVolume.Value = (left * trackBarVolume.Maximum + 0x7FFF) / 0xFFFF;
		}

		/// <summary>
		/// ボリュームを設定する
		/// </summary>
		/// <param name="volume"></param>
		private void SetVolume(int volume)
		{
			// Each slider step is 0xFFFF / 32 = 2047 in integer division, so step 16 gives 32752
			// and the top step 32 gives 65504.
			int retval = (0xFFFF / trackBarVolume.Maximum) * trackBarVolume.Value;

			// The same level goes into the low and high words, left and right channel, so 32752
			// becomes 0x7FF07FF0.
			uint v = (uint) (retval & 0x0000FFFF | retval << 16);

			waveOutSetVolume(IntPtr.Zero, v);
		}

		/// <summary>
		/// チャンク 'FMT' から情報を読み込む
		/// ['FMT' ... 現在は PCM のみ、モノラル<-ステレオのみ、16bit（8bit）のみ利用可]
		/// </summary>
		/// <param name="wave"></param>
		/// <param name="offset"></param>
		/// <param name="chs"></param>
		/// <param name="sr"></param>
		/// <param name="bits"></param>
		/// <returns></returns>
		private static bool CheckChunkFMT(byte[] wave, ref int offset, out ushort chs, out uint sr, out ushort bits)
		{
			// The outputs are zeroed first, so a rejected chunk leaves zeros in chs, sr and bits.
			chs = 0;
			sr = 0;
			bits = 0;

			// 引数のオフセット位置は 'FMT'
			int ptr = offset;

			// チャンク サイズ
			uint size = BitConverter.ToUInt32(wave, ptr);
			ptr += sizeof(UInt32);

			// フォーマット ID
			ushort format = BitConverter.ToUInt16(wave, ptr);
			// Only format tag 1 is accepted; any other format makes ReadWaveFile return null.
			if (format != 0x0001) return false;  // リニア PCM じゃなかったら拒否
			ptr += sizeof(UInt16);

			// チャネル数
			chs = BitConverter.ToUInt16(wave, ptr);
			if (chs != 0x0001 && chs != 0x0002) return false;  // モノラルでもステレオでもなかったら
			ptr += sizeof(UInt16);

			// After the sample rate, the byte rate and block alignment are skipped because both
			// follow from the rate, channels and bits.
			sr = BitConverter.ToUInt32(wave, ptr);
			ptr += sizeof(UInt32);
			ptr += sizeof(UInt32);
			ptr += sizeof(UInt16);

			// サンプリングあたりビット数
			bits = BitConverter.ToUInt16(wave, ptr);
			ptr += sizeof(UInt16);
			// The bit depth is checked after it is read, so the offset has already advanced past
			// it when the method returns false.
			if (bits != 8 && bits != 16) return false;  // 8 でも 16 でもなかったら

			// そのほかの情報は無視（ヘッダを細かく作っている場合は必要かも知れないが、読み込む側で必要かは疑問）
			if (size > 16)
			{
				ushort cbsize = BitConverter.ToUInt16(wave, ptr);
				ptr += sizeof(UInt16);
				ptr += cbsize;
			}

			// オフセットの位置を更新
			offset = ptr;
			// offset now points at the next chunk id, so ReadWaveFile can continue its loop there.
			return true;
		}

		/// <summary>
		/// 'DATA' から波形データを読み込む
		/// </summary>
		/// <param name="wave">Wave ファイルのバイナリ</param>
		/// <param name="chs"></param>
		/// <param name="bits"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		private static short[][] CheckChunkDATA(byte[] wave, ushort chs, ushort bits, ref int offset)
		{
			// 引数のオフセット位置は 'DATA'
			int ptr = offset;

			// チャンク サイズ
			uint size = BitConverter.ToUInt32(wave, ptr);
			// The data chunk size is in bytes, so the sample count depends on the bits and
			// channels from the fmt chunk.
			ptr += sizeof(UInt32);

			// 波形データ
			short[][] retval = new short[2][];
			// 要素数 = チャンクのサイズ * 8 / (サンプリングごとのビット数 * チャネル数)
			retval[0] = new short[(size * 8) / (bits * chs)];
			// The second channel gets size * 4 / bits samples, equal to size * 8 / (bits * 2); for
			// 176400 bytes of 16-bit stereo each channel holds 44100 samples, while mono leaves
			// retval[1] null.
			if (chs == 2) retval[1] = new short[(size * 4) / bits];

			// The loop count comes from channel 0, which covers one interleaved frame per
			// iteration.
			int cnt = retval[0].Length;

			if (chs == 2)
			{
				if (bits == 8)
				{
					for (int i = 0; i < cnt; i++)
					{
						// 8-bit samples are stored as their unsigned byte value from 0 to 255
						// without shifting around zero.
						retval[0][i] = wave[ptr++];
						retval[1][i] = wave[ptr++];
					}
				}
				else // bits == 16
				{
					for (int i = 0; i < cnt; i++)
					{
						// Frames interleave left then right, each a little-endian 16-bit value.
						retval[0][i] = BitConverter.ToInt16(wave, ptr);
						ptr += sizeof(Int16);
						retval[1][i] = BitConverter.ToInt16(wave, ptr);
						ptr += sizeof(Int16);
					}
				}

			}
			else // chs == 1
			{
				if (bits == 8)
				{
					for (int i = 0; i < cnt; i++)
					{
						retval[0][i] = wave[ptr++];
					}
				}
				else // bits == 16
				{
					for (int i = 0; i < cnt; i++)
					{
						retval[0][i] = BitConverter.ToInt16(wave, ptr);
						ptr += sizeof(Int16);
					}
				}

			}

			// オフセットの位置を更新
			offset = ptr;
			// offset ends just past the last sample read.
			return retval;
		}

		/// <summary>
		/// Wave ファイルを読み込んで波形データを返す
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="chs"></param>
		/// <param name="sr"></param>
		/// <returns></returns>
		private static Int16[][] ReadWaveFile(string filename, out ushort chs, out uint sr)
		{
			// チャネル数、サンプリング周波数、bit 数
			chs = 0;
			// Outputs start at zero, and the sr check in the loop below tests for that.
			sr = 0;
			ushort bits = 0;

			// ファイル読込みオフセット位置
			int offset = 0;

			// ファイル読込み
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
			// The whole file is read into memory before any parsing.
			byte[] wave = new byte[fs.Length];
			fs.Read(wave, 0, wave.Length);
			fs.Close();

			// チャンク 'RIFF'
			if (Encoding.ASCII.GetString(wave, offset, 4) != "RIFF") return null;
			// The chunk size after the RIFF id is not used; the loop below walks chunks until it
			// leaves the buffer.
			offset += 4;

			// チャンク サイズは使わない
			offset += sizeof(UInt32);

			// フォーマット ID = アスキー文字 "WAVE"
			if (Encoding.ASCII.GetString(wave, offset, 4) != "WAVE") return null;
			offset += 4;

			string chunkname;
			Int16[][] data = null;

			// The loop stops as soon as a sample rate and samples are both held, so trailing
			// chunks are never read.
			while (offset > 0
				&& offset < wave.Length
				&& (sr == 0 || data == null) )
			{

				// Each chunk id is four ASCII bytes; chunks that are neither fmt nor data are
				// skipped using their 4-byte size.
				chunkname = Encoding.ASCII.GetString(wave, offset, 4);
				offset += 4;
				// The fmt id ends with a space, so the comparison must keep it.
				if (chunkname == "fmt ")
				{
					// 対応していないフォーマットなら読まない
					if (!CheckChunkFMT(wave, ref offset, out chs, out sr, out bits)) return null;
				}
				else if (chunkname == "data")
				{
					// The channel count and bit depth from a fmt chunk read earlier decide how the
					// samples are split.
					data = CheckChunkDATA(wave, chs, bits, ref offset);
				}
				else
				{
					// 未対応チャンクをスキップ（サイズ欄の 4 Bytes も含む）
					offset += sizeof(UInt32) + (int) BitConverter.ToUInt32(wave, offset);
				}

			}

			// Returns null when the file has no data chunk before the buffer ends.
			return data;
		}

		/// <summary>
		/// Wave ファイルを書き込む（16BitLinearPCM 固定）
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="data"></param>
		private static void WriteWaveFile(string filename, Int16[][] data, ushort nchannel, uint sr)
		{
			// チャンク 'RIFF' のサイズ
			UInt32 riffsize = 36 + (uint) (data[0].Length * sizeof(Int16) * nchannel);

			// チャンク 'fmt ' のサイズ
			UInt32 fmtsize = 16;

			// フォーマット ID
			UInt16 fmtid = 1;

			// サンプリングあたりビット数
			UInt16 bits = 16;

			// ブロック サイズ
			UInt16 blocksize = (ushort) (bits * nchannel / 8);

			// 平均データ レート
			UInt32 bytespersec = sr * blocksize;

			// チャンク 'data' のサイズ
			UInt32 datasize = (uint) (data[0].Length * sizeof(Int16) * nchannel);

			// チャンク 'RIFF'
			byte[] riffchunkname = Encoding.ASCII.GetBytes("RIFF");

			// チャンク 'RIFF' のサイズ（ファイルサイズ - 8 Bytes）
			byte[] riffchunksize = BitConverter.GetBytes(riffsize);

			// フォーマット ID = アスキー文字 "WAVE"
			byte[] waveid = Encoding.ASCII.GetBytes("WAVE");

			// チャンク 'fmt '
			byte[] fmtchunkname = Encoding.ASCII.GetBytes("fmt ");

			// チャンク 'fmt ' の長さ
			byte[] fmtchunksize = BitConverter.GetBytes(fmtsize);

			// フォーマット ID
			byte[] fmtformatid = BitConverter.GetBytes(fmtid);

			// チャネル数
			byte[] fmtchannels = BitConverter.GetBytes(nchannel);

			// サンプリング周波数
			byte[] fmtsamplings = BitConverter.GetBytes(sr);

			// 平均データ レート
			byte[] fmtsamplingsbpersec = BitConverter.GetBytes(bytespersec);

			// ブロック サイズ
			byte[] fmtblocksize = BitConverter.GetBytes(blocksize);

			// サンプリングあたりビット数
			byte[] fmtbits = BitConverter.GetBytes(bits);

			// チャンク 'data'
			byte[] datachunkname = Encoding.ASCII.GetBytes("data");

			// チャンク 'data' のサイズ
			byte[] datachunksize = BitConverter.GetBytes(datasize);

			// ファイルのストリーム作成
			FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);

			// 全部を書き込んでいく
			fs.Write(riffchunkname, 0, riffchunkname.Length);
			// Writes the 44-byte PCM header in file order; riffsize is 36 plus the data bytes, so
			// 1000 mono samples give 2000 data bytes, riffsize 2036 and a 2044-byte file.
			fs.Write(riffchunksize, 0, riffchunksize.Length);
			fs.Write(waveid, 0, waveid.Length);
			fs.Write(fmtchunkname, 0, fmtchunkname.Length);
			fs.Write(fmtchunksize, 0, fmtchunksize.Length);
			fs.Write(fmtformatid, 0, fmtformatid.Length);
			fs.Write(fmtchannels, 0, fmtchannels.Length);
			fs.Write(fmtsamplings, 0, fmtsamplings.Length);
			fs.Write(fmtsamplingsbpersec, 0, fmtsamplingsbpersec.Length);
			fs.Write(fmtblocksize, 0, fmtblocksize.Length);
			fs.Write(fmtbits, 0, fmtbits.Length);
			fs.Write(datachunkname, 0, datachunkname.Length);
			fs.Write(datachunksize, 0, datachunksize.Length);

			uint i;
			uint length;
			byte[] buf;

			// ステレオで書き込んでいる
			if (nchannel == 2)
			{
				// Stereo output interleaves channel 0 and channel 1 sample by sample.
				length = (uint) data[0].Length;
				for (i = 0; i < length; i++)
				{
					buf = BitConverter.GetBytes(data[0][i]);
					fs.Write(buf, 0, buf.Length);
					buf = BitConverter.GetBytes(data[1][i]);
					fs.Write(buf, 0, buf.Length);
				}
			}
			else
			{
				// The mono branch averages data[0] and data[1], so it needs two channels in data,
				// as DecodeToWav guarantees by calling it only for stereo input.
				length = (uint) data[0].Length;
				for (i = 0; i < length; i++)
				{
					// Adding 0.5 before the cast, which truncates toward zero, gives 4 for samples
					// 3 and 4 and -3 for samples -3 and -4.
					Int16 center = (Int16) (((double) data[0][i] + data[1][i]) / 2 + 0.5);
					buf = BitConverter.GetBytes(center);
					fs.Write(buf, 0, buf.Length);
				}
			}

			// ファイルを閉じる
			fs.Close();
		}

		/// <summary>
		/// 必要なら登録されている任意の楽曲を Wave ファイルへデコードしてファイル名を返す
		/// </summary>
		/// <param name="filename">歌声ファイル名</param>
		/// <returns>Wave ファイルの名前</returns>
		private string DecodeAndGetWaveFileName(string filename)
		{
			// Only names ending in .MP3 in any case are decoded; any other path is returned as
			// given, and string.Empty tells the caller to abort.
			string retval = filename;

			// Wave 以外はデコードする
			if (Path.GetExtension(retval).ToUpper() == ".MP3")
			{

				// デコード済みのファイルを調べる
				string fn = ContainsKey(retval, _waves);
				// A link from an earlier decode is reused when the WAV still exists, so the
				// decoder does not run twice for the same song.
				if (fn != string.Empty)
				{
					if (File.Exists(fn))
					{
						return fn;
					}
					else
					{
						// Yes relinks by hand, Cancel aborts, and No falls through to decoding
						// again.
						DialogResult re = MessageBox.Show("デコードしたファイルが消えましたけど手動でリンクする方向でいいですか？\nダメなら再デコードします", "404 Not Found", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
						if (re == DialogResult.Yes)
						{
							// リンクを手動で変更する方向
							string tmp = openFileDialogWave.Filter;
							// The dialog filter is switched to WAV only for this pick and restored
							// on both the success and the failure path.
							openFileDialogWave.Filter = "Wave ファイル|*.wav";
							if (openFileDialogWave.ShowDialog() == DialogResult.OK)
							{
								// リンクの更新
								UpdateLinks(retval, openFileDialogWave.FileName, _waves);
								openFileDialogWave.Filter = tmp;
								return openFileDialogWave.FileName;
							}
							openFileDialogWave.Filter = tmp;
							// リンク失敗したと判定して終了
							return string.Empty;
						}
						else if (re == DialogResult.Cancel)
						{
							// 開くのをキャンセルしたと判定して終了
							return string.Empty;
						}
						// No ならデコードし直す
					}
				}

				// デコーダーの確認
				if (Properties.Settings.Default.PathDecoder == string.Empty || !File.Exists(Properties.Settings.Default.PathDecoder))
				{
					// Without a decoder path that exists nothing can be decoded, so the open is
					// aborted.
					MessageBox.Show("デコーダーの設定を確認してください", "デコードできませんでした", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return string.Empty;
				}

				// コマンドラインと出力ファイル
				string cmdline = Properties.Settings.Default.DecodingOpthon;
				cmdline += " \"" + retval + "\" ";

				// 出力ディレクトリの決定
				if (Properties.Settings.Default.OutputDirectoryType == 0)
				{
					string dir = Path.GetDirectoryName(retval);
					string fname = Path.GetFileNameWithoutExtension(retval);
					retval = Path.Combine(dir, fname + ".wav");
				}
				else if (Properties.Settings.Default.OutputDirectoryType == 1)
				{
					string dir = Properties.Settings.Default.DirectoryOutput;
					if (dir == string.Empty || !Directory.Exists(dir))
					{
						MessageBox.Show("デコード先の設定を確認してください", "デコードできませんでした", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return string.Empty;
					}
					string fname = Path.GetFileNameWithoutExtension(retval);
					retval = Path.Combine(dir, fname + ".wav");
				}
				else
				{
					// ダイアログで決める
					if (saveFileDialogVoice.ShowDialog() == DialogResult.OK) retval = saveFileDialogVoice.FileName;
					else return string.Empty;
				}

				// デコード
				cmdline += "\"" + retval + "\"";
				// An existing WAV of the same name is reused without decoding only when the user
				// answers Yes; the question appears only when that file exists.
				if (File.Exists(retval) && MessageBox.Show("既に同名の Wave ファイルが存在するのでデコードしないでいいですか？", "なまけていいか確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The table is keyed by the original MP3 path, matching the lookup at the top
					// of this method.
					UpdateLinks(filename, retval, _waves);
					return retval;
				}
				else
				{
					// デコードする
					this.Text = "デコード中 - Zaltero";
					this.Refresh();
					DecodeToWav(cmdline, retval);
					// Success is judged only by whether the output file exists once the decoder
					// has exited.
					if (!File.Exists(retval))
					{
						MessageBox.Show("ごめんなさい", "デコードできませんでした", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return string.Empty;
					}
					// The link is stored only after a successful decode.
					UpdateLinks(filename, retval, _waves);
				}
			}

			return retval;
		}

		/// <summary>
		/// Wave ファイル（デコードした可能性のある）をオープンして波形解析する
		/// </summary>
		/// <param name="filename">デコードもとのファイル名</param>
		private void OpenWaveFile(string filename)
		{
			// _musicfile keeps the path the user picked, possibly an MP3, for tag reading below,
			// while filename becomes the WAV to play.
			_musicfile = filename;
			// The title is saved so a failed decode or read can restore it.
			string title = this.Text;


			filename = DecodeAndGetWaveFileName(filename);

			// An empty result means decoding was cancelled or failed; anything playing or
			// recording is stopped only after this check passes.
			if (filename == string.Empty)
			{
				this.Text = title;
				return;
			}

			// オープンしたら強制停止
			WaveMode = WaveModes.Stoped;

			// 波形を解析するサンプリング数 : サンプリング数
			uint np = uint.Parse(comboBoxSamplings.Text);

			// チャネル数、サンプリング周波数、波形
			ushort chs;
			// A WAV that ReadWaveFile rejects leaves the previous song's state in place apart from
			// the stopped mode.
			uint sr;
			short[][] wave = ReadWaveFile(filename, out chs, out sr);
			// 読めない Wave なら開かない
			if (wave == null)
			{
				this.Text = title;
				return;
			}
			// The rate shown here is the file's own rate, which also drives the later conversions
			// between slider tenths and samples.
			toolStripStatusLabelSamplings.Text = sr.ToString() + " Hz";

			// 読み込んだ波形から波形を解析するサンプリングがしめる時間 : 読み込み時間
			textBoxTimeSpan.Text = ((double) np / (double) sr).ToString("E");

			// ピーク数 : 最大ピーク数
			uint peaks = (uint) numericUpDownPeaks.Value;
			// 最低周波数
			double fl = (double) numericUpDownFLow.Value;
			// 最高周波数
			double fh = (double) numericUpDownFHigh.Value;
			// 誤差
			double te = double.Parse(textBoxThreshhold.Text);

			// 追加で楽曲側に必要な処理を行う

			// 楽曲時間を算出（表示より 100Msec 単位に切り捨てる処理が必要）
			double time = (double) wave[0].Length / (double) sr;
			// time is in seconds; msec holds tenths within the current minute, so 125.37 s gives
			// 1253 % 600 = 53 and the label 02:05.3.
			int msec = ((int) (time * 10)) % 600;
			toolStripStatusLabelLength.Text = ((int) (time / 60)).ToString("00") + ":" + (msec / 10).ToString("00") + "." + (msec % 10).ToString("0");
			toolStripStatusLabelTime.Text = "00:00.0";
			trackBarTime.Value = 0;
			// The slider spans whole tenths, 1253 for that example, truncated so it never runs
			// past the song.
			trackBarTime.Maximum = (int) (time * 10);
			// A new song always starts analysis at sample 0.
			_start = 0;

			// 歌声 BGM 合成波形を準備
			_vocal = new FFT(wave[0], WindowFunctions.Rectangular, np, sr);

			// ステレオの場合歌声 BGM 分離を試みる
			if (chs == 2)
			{

				// Extraction settings apply only to stereo songs, so the panel is enabled here and
				// disabled for mono.
				groupBoxOpenParam.Enabled = true;

				// ボーカル音抽出を優先する
				if (checkBoxExtraction.Checked)
				{
					// _vocal is given the second channel and the reading panel's peak, frequency
					// and tolerance values, with the progress bar for feedback.
					_vocal.ExtractionSamePeakFreuencies(wave[1], peaks, fl, fh, te, toolStripProgressBarMain);
					// The scoring peak limit follows the reading peak count, 128 / 16 = 8 for the
					// default.
					numericUpDownCalcPeaks.Maximum = peaks / 16;  // 8 でも可だが、変わる理由を分かりやすく残しておく
				}
				else
				{
					// 抽出しないなら左右足す
					for (uint i = 0; i < wave[0].Length; i++)
					{
						// The sum is formed in int before halving, so 30000 and 30000 give 30000
						// without overflow.
						wave[0][i] = (short) ((wave[0][i] + wave[1][i]) / 2);
					}
					// Without extraction the scoring peak limit stays at 16.
					numericUpDownCalcPeaks.Maximum = 16;
				}

			}
			else
			{
				// 左右の処理をオフにする
				groupBoxOpenParam.Enabled = false;
				// Mono songs have no second channel, so the reading panel is disabled and the
				// scoring peak limit stays 16.
				numericUpDownCalcPeaks.Maximum = 16;
			}

			// 再生デバイスを準備
			mciSendString("close zaltero_music", null, 0, IntPtr.Zero);
			// The path is quoted so folders with spaces open correctly.
			mciSendString("open \"" + filename + "\" alias zaltero_music", null, 0, IntPtr.Zero);

			// ファイルキーを取得（拡張子の前まで）
			string hash = Path.GetDirectoryName(filename);
			// This lyric key is built from the WAV path, the same path later placed in the status
			// label and used by UpdateLinks.
			hash += "\\" + Path.GetFileNameWithoutExtension(filename);
			// Without a link the lyrics box keeps whatever file it showed before.
			if (_lyrics.ContainsKey(hash)) textBoxLyricFile.Text = (string) _lyrics[hash];

			// MP3 ならタイトルとアーティストを取得する
			if (Path.GetExtension(_musicfile).ToUpper() == ".MP3")
			{
				// The shell folder view supplies the artist and title columns of the MP3's file
				// details.
				Shell32.ShellClass shell = new Shell32.ShellClass();
				Shell32.Folder folder = shell.NameSpace(Path.GetDirectoryName(_musicfile));
				Shell32.FolderItem item = folder.ParseName(Path.GetFileName(_musicfile));

				// タイトルとアーティストを見つける処理
				int index = 0;
				int index2 = 0;

				string str;
				// Up to 1024 column headers are scanned for the Japanese artist and title names; 0
				// serves as not found, so a header at column 0 is never taken.
				for (int i = 0; i < 1024; i++)
				{
					str = folder.GetDetailsOf(null, i);
					if (!string.IsNullOrEmpty(str))
					{
						if (str == "アーティスト") index = i;
						else if (str == "タイトル") index2 = i;
					}
					// The scan stops once both columns are found.
					if (index != 0 && index2 != 0) break;
				}

				string artist = "";
				string songtitle = "";
				// Without an artist column the prefix is empty; without a title column the WAV's
				// file name stands in.
				if (index != 0) artist = folder.GetDetailsOf(item, index) + " - ";
				if (index2 != 0) songtitle = folder.GetDetailsOf(item, index2);
				else songtitle = Path.GetFileNameWithoutExtension(filename);

				// The window title becomes artist, title and the application name.
				this.Text = artist + songtitle + " - Zaltero";
			}
			else
			{
				// A WAV picked directly is titled by its file name.
				this.Text = Path.GetFileNameWithoutExtension(filename) + " - Zaltero";
			}

			// ファイル名をセットする
			this.toolStripStatusLabelFileName.Text = filename;

			// A note view built for the previous song is closed and dropped, so it cannot show
			// stale frames.
			buttonOpenDoremi.Enabled = false;
			if (_doremi != null && _doremi.Visible) _doremi.Close();
			_doremi = null;

		}

		/// <summary>
		/// 楽曲と歌詞のリンク一覧を書き出す
		/// </summary>
		/// <param name="linkname">リンクファイルのファイル名</param>
		/// <param name="list">リストのアドレス</param>
		private void WriteLinksList(string linkname, Hashtable list)
		{

			// Link files live in a zaltero folder under the roaming application data folder,
			// created on first save.
			string savedir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			savedir += "\\zaltero";
			if (!Directory.Exists(savedir)) Directory.CreateDirectory(savedir);
			string filename = savedir + "\\" + linkname;

			// Code page 932, Shift_JIS, is used for writing here and for reading in ReadLinksList.
			StreamWriter sw = new StreamWriter(filename, false, Encoding.GetEncoding(932));
			foreach (DictionaryEntry de in list)
			{
				// One "key,value" line per entry; a path containing a comma splits into more than
				// two parts and is skipped on the next load.
				sw.WriteLine("{0},{1}", de.Key, de.Value);
			}
			sw.Close();
		}

		/// <summary>
		/// 楽曲と歌詞のリンク一覧を読み込む
		/// </summary>
		/// <param name="linkname">開くファイル名</param>
		/// <param name="list">上書きするリストのアドレス</param>
		private void ReadLinksList(string linkname, Hashtable list)
		{
			// The table is emptied first, so a missing link file yields an empty table.
			list.Clear();

			// 保存先のファイル名
			string savedir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			savedir += "\\zaltero";
			string filename = savedir + "\\" + linkname;
			if (File.Exists(filename))
			{
				StreamReader sr = new StreamReader(filename, Encoding.GetEncoding(932));
				while (sr.Peek() > -1)
				{
					// Only lines with exactly one comma become entries.
					string[] split = sr.ReadLine().Split(',');
					if (split.Length == 2)
					{
						// A key seen twice keeps its last value.
						if (list.ContainsKey(split[0])) list[split[0]] = split[1];
						else list.Add(split[0], split[1]);
					}
				}
				sr.Close();
			}
		}

		/// <summary>
		/// リストに登録されいている楽譜ファイルのサイズとファイル数を取得する
		/// </summary>
		/// <param name="list">チェックするテーブル</param>
		private void CheckSizeAndNFiles(Hashtable list)
		{
			// 条件
			bool ctrlnotfound = Properties.Settings.Default.DecodingDelNotFound;

			// パス
			FileInfo info;
			// MaxValue sentinels make the first existing file's timestamps win the comparisons
			// below.
			DateTime lastacc = DateTime.MaxValue;
			DateTime minlastacc = lastacc;
			DateTime maxcre = lastacc;
			DateTime maxcre2 = lastacc;

			// 変数
			string key;
			string val;
			string lastkey = string.Empty;
			string lastkey2 = string.Empty;
			// k is bytes per megabyte, so 5242880 bytes count as 5.0 MB.
			int k = 1048576;
			// The totals are rebuilt from scratch on every call.
			_wavessize = 0;
			_wavesnfiles = 0;

			// 削除リスト
			ArrayList listcrackpath = new ArrayList();

			// Keys to drop are collected and removed after the loop, because a Hashtable cannot
			// change while being enumerated.
			foreach (DictionaryEntry de in list)
			{
				key = (string) de.Key;
				val = (string) de.Value;
				// Entries with an empty key, empty path or missing file are skipped, and dropped
				// when DecodingDelNotFound is set.
				if (key == string.Empty || val == string.Empty || !File.Exists(val))
				{
					if (ctrlnotfound) listcrackpath.Add(key);
					continue;
				}

				info = new FileInfo(val);

				// ファイルが存在したら、サイズを算出
				// サイズの計算はメガバイト単位
				_wavessize += (double) info.Length / (double) k;
				_wavesnfiles++;

				// 比較するバイナリ
				lastacc = info.LastAccessTime;
				// The earliest last access and earliest creation time are tracked separately, each
				// with its key, so either deletion rule can use this one pass.
				maxcre = info.CreationTime;

				// lastacc 比較
				if (lastacc < minlastacc)
				{
					minlastacc = lastacc;
					lastkey = key;
				}
				// maxcre 比較
				if (maxcre < maxcre2)
				{
					maxcre2 = maxcre;
					lastkey2 = key;
				}
			}

			// 除外リスト中のアイテムを削除する
			for (int i = 0; i < listcrackpath.Count; i++)
			{
				// Missing-file links are removed before any limit is checked.
				list.Remove(listcrackpath[i]);
			}

			// 比較 method 選択
			DgGetTimeStamp getstamp = File.GetLastAccessTime;
			// Rule 1 switches both the first pick and every later pick to creation time; any other
			// value uses last access time.
			if (Properties.Settings.Default.DecodingDelRule == 1)
			{
				lastkey = lastkey2;
				getstamp = File.GetCreationTime;
			}

			// 条件１：全体のサイズがいっぱいになったら
			if (Properties.Settings.Default.DecodingSizeControl && Properties.Settings.Default.DecodingDelSize < _wavessize)
			{
				// When the size limit is on and exceeded, the chosen file's size and count are
				// subtracted before the prompt, so answering No drops only the link but still
				// counts toward the limit; for example 520 MB against a 500 MB limit falls to 490
				// after removing a 30 MB file.
				val = (string) list[lastkey];
				info = new FileInfo(val);
				_wavessize -= (double) info.Length / (double) k;
				_wavesnfiles--;
				if (MessageBox.Show(val + " を削除します（拒否った場合リンクだけ削除）", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) File.Delete(val);
				list.Remove(lastkey);

				// 容量が小さくならなかったらループ
				while (Properties.Settings.Default.DecodingDelSize < _wavessize)
				{
					// Each call removes the oldest remaining entry until the total fits.
					DeleteLastTimeFileOverSize(list, getstamp);
				}
			}

			// 条件２：ファイル数が上限を超えたら
			if (Properties.Settings.Default.DecodingNFilesControl && Properties.Settings.Default.DecodingDelNFiles < _wavesnfiles)
			{
				// The first pick may already be gone after the size step, so it is removed here
				// only if still present.
				if (list.ContainsKey(lastkey))
				{
					val = (string) list[lastkey];
					info = new FileInfo(val);
					_wavessize -= (double) info.Length / (double) k;
					_wavesnfiles--;
					if (MessageBox.Show(val + " を削除します（拒否った場合リンクだけ削除）", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) File.Delete(val);
					list.Remove(lastkey);
				}

				// ファイル数が基準より小さくならなかったらループ
				while (Properties.Settings.Default.DecodingDelNFiles < _wavesnfiles)
				{
					// Further entries are removed one by one until the count fits the limit.
					DeleteLastTimeFileOverSize(list, getstamp);
				}
			}

		}

		/// <summary>
		/// ドレミ画面を開く
		/// </summary>
		private void OpenDoremi()
		{
			// The note view exists only after CalcPoints, and its button is enabled only then.
			_doremi.Show();
		}

		/// <summary>
		/// 条件を元に比較するが、最後にアクセスした、作成したファイルを削除する。
		/// </summary>
		/// <param name="list"></param>
		/// <param name="getstamp"></param>
		private void DeleteLastTimeFileOverSize(Hashtable list, DgGetTimeStamp getstamp)
		{
			// Same missing-link rule as CheckSizeAndNFiles.
			bool ctrlnotfound = Properties.Settings.Default.DecodingDelNotFound;

			// パス
			DateTime lastacc = DateTime.MaxValue;
			DateTime minlastacc = lastacc;

			// 変数
			string key;
			string val;
			string lastkey = string.Empty;
			int k = 1048576;

			// 削除リスト
			ArrayList listcrackpath = new ArrayList();

			foreach (DictionaryEntry de in list)
			{
				key = (string) de.Key;
				val = (string) de.Value;
				if (key == string.Empty || val == string.Empty || !File.Exists(val))
				{
					if (ctrlnotfound) listcrackpath.Add(key);
					continue;
				}

				// 比較するバイナリ
				lastacc = getstamp(val);

				// lastacc 比較
				if (lastacc < minlastacc)
				{
					minlastacc = lastacc;
					lastkey = key;
				}
			}

			// 除外リスト中のアイテムを削除する
			for (int i = 0; i < listcrackpath.Count; i++)
			{
				list.Remove(listcrackpath[i]);
			}

			// 最終アクセス時刻が最も早いのを削除する
			val = (string) list[lastkey];
			// The earliest entry's size and count are subtracted before asking, so a No answer
			// still shrinks the totals and the callers' loops move on.
			FileInfo info = new FileInfo(val);
			_wavessize -= (double) info.Length / (double) k;
			_wavesnfiles--;
			if (MessageBox.Show(val + " を削除します（拒否った場合リンクだけ削除）", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) File.Delete(val);
			list.Remove(lastkey);
		}

		/// <summary>
		/// 採点、ボーカル音抽出
		/// </summary>
		/// <param name="filename">解析する Wave ファイル</param>
		private void CalcPoints(string filename)
		{
			// The previous note view is discarded first; if the WAV cannot be read the button
			// stays disabled.
			buttonOpenDoremi.Enabled = false;
			// ドレミ
			if (_doremi != null && _doremi.Visible) _doremi.Close();
			_doremi = null;

			// チャネル数、サンプリング周波数
			ushort chs;
			uint sr;

			// 歌声を読み込む
			short[][] wave = ReadWaveFile(filename, out chs, out sr);
			// 読めない Wave なら採点しない
			if (wave == null) return;
			// A null result from ReadWaveFile has already returned, so scoring never starts
			// without samples.
			uint i;

			if (chs == 2)
			{
				// A stereo recording is mixed to mono in channel 0, the only channel scored.
				for (i = 0; i < wave[0].Length; i++)
				{
					wave[0][i] = (short) ((wave[0][i] + wave[1][i]) / 2);
				}
			}

			// 歌声 : 歌声
			_voices = wave[0];

			// ピーク数 : 最大ピーク数
			uint peaks = (uint) numericUpDownCalcPeaks.Value;

			// lf : 最大音程
			uint lf = 48;

			// 最低周波数
			double fl = (double) numericUpDownCalcFLow.Value;

			// 最高周波数
			double fh = (double) numericUpDownCalcFHigh.Value;

			// 誤差
			double te = double.Parse(textBoxCalcThreshhold.Text);

			// キーレンジ、キーサイズ
			ushort kr = (ushort) numericUpDownKeyRange.Value;
			// kr sets how far the key shift search reaches; ks is passed to scoring and to the
			// note view.
			ushort ks = (ushort) numericUpDownKeySize.Value;

			// 歌声を解析するサンプリング数 : サンプリング数
			_vocal.NumberOfSamplings = uint.Parse(comboBoxCalcSamplings.Text);

			// 窓関数
			_vocal.WindowFunc = WindowFunctions.Hamming;

			// 解析するフレーム数
			uint nframes = (uint) (_voices.Length / (_vocal.NumberOfSamplings / 4)) + 1;
			// Frames advance a quarter of the sample count, so 441000 samples with 16384 samples
			// per frame give 441000 / 4096 + 1 = 108 frames.
			uint[] scores = null;
			// Each frame gets its own buffers for the song's peaks and the voice's peaks.
			uint[][] frqs = new uint[nframes][];
			uint[][] frqpeaks = new uint[nframes][];
			for (uint j = 0; j < nframes; j++)
			{
				// The song keeps up to lf peaks a frame, the voice up to the chosen number of peaks.
				frqs[j] = new uint[lf];
				frqpeaks[j] = new uint[peaks];  // 最大ピーク数が変更されてしまうと楽曲データと矛盾を起こして処理が失敗する
			}

			// 楽曲と歌声の大きさが合わなかったら、楽曲の解析する位置を最初に戻す
			if (_vocal.Length < _start + _voices.Length)
			{
				// If the song from _start cannot cover the whole recording, analysis restarts at
				// sample 0 and the slider moves to the start.
				_start = 0;
				trackBarTime.Value = 0;
			}

			// The analysis fills frqs and frqpeaks and returns one score per key shift; index kr
			// stands for no shift, as the keyshift line below shows.
			scores = _vocal.GetScoreTh(frqs, frqpeaks, (ushort) numericUpDownThreads.Value, _voices, kr, ks, _start, fl, fh, te, toolStripProgressBarMain, labelScore);

			// 点数を算出して表示する
			uint maxi = 0;
			// Ties keep the first index, because only a strictly larger score replaces the best
			// one.
			for (i = 0; i < scores.Length; i++)
			{
				if (scores[maxi] < scores[i]) maxi = i;
			}

			// 調整
			if (scores[maxi] > 60000)
			{
				// Scores above 60000 are stretched by 40/30 and capped at 100000, so 75000 becomes
				// 80000 and 90000 reaches 100000.
				scores[maxi] = (uint) (60000 + (((scores[maxi] - 60000) * 40) / 30));
				if (scores[maxi] > 100000) scores[maxi] = 100000;
			}
			// With key range 5 and best index 7 the shown key shift is +2.
			int keyshift = (int) maxi - kr;
			// The score is shown in thousandths rounded to a whole number, so 80000 shows 80, and
			// 0 shows an empty label because the format prints no digits for zero.
			this.labelScore.Text = ((double) scores[maxi] / 1000).ToString("###");
			this.labelKey.Text = keyshift.ToString();

			// Scoring, like playing, links the current lyric file to the song when auto link is
			// on.
			if (checkBoxAutoLink.Checked) UpdateLinks(toolStripStatusLabelFileName.Text, textBoxLyricFile.Text, _lyrics);
			buttonOpenDoremi.Enabled = true;
			// ls is the frame length in seconds, about 16384 / 44100 = 0.3715, and ls / 4 the step
			// between frames.
			double ls = (double) _vocal.NumberOfSamplings / (double) _vocal.SamplingRate;
			// The note view is built here but shown only when its button is pressed.
			_doremi = new FormDoremi(frqs, frqpeaks, (short) keyshift, ks, ls / 4, ls, te, fl, fh);

		}
		#endregion

		#region イベントハンドラ

		/// <summary>
		/// 楽曲を開く
		/// </summary>
		private void menuItemOpenWave_Click(object sender, System.EventArgs e)
		{
			// もうオープン済みなら最後に開いたディレクトリに応じて設定値を決定
			if (File.Exists(_musicfile))
			{
				// The dialog reopens in the folder of the last song that still exists.
				openFileDialogWave.InitialDirectory = Path.GetDirectoryName(_musicfile);
				openFileDialogWave.FileName = Path.GetFileName(_musicfile);
			}
			else
			{
				// Otherwise the configured music folder is the starting point.
				openFileDialogWave.InitialDirectory = Properties.Settings.Default.DirectoryMusic;
			}

			if (openFileDialogWave.ShowDialog() == DialogResult.OK)
			{
				// Cancelling the dialog leaves the current song untouched.
				OpenWaveFile(openFileDialogWave.FileName);
			}
		}

		/// <summary>
		/// 録音モードへ
		/// </summary>
		private void buttonRec_Click(object sender, System.EventArgs e)
		{
			// The transport buttons only set WaveMode; the setter decides whether the request fits
			// the current mode.
			WaveMode = WaveModes.Recording;
		}

		/// <summary>
		/// 停止モードへ
		/// </summary>
		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			WaveMode = WaveModes.Stoped;
		}

		/// <summary>
		/// ボリューム設定
		/// </summary>
		private void trackBarVolume_Scroll(object sender, EventArgs e)
		{
			// SetVolume reads the slider value directly, whatever argument it gets.
			SetVolume(trackBarVolume.Value);
		}

		/// <summary>
		/// 再生モードへ
		/// </summary>
		private void buttonPlay_Click(object sender, System.EventArgs e)
		{
			WaveMode = WaveModes.Playing;
		}

		/// <summary>
		/// 一時停止モードへ
		/// </summary>
		private void buttonPause_Click(object sender, EventArgs e)
		{
			WaveMode = WaveModes.Paused;
		}

		/// <summary>
		/// トラックバーをつまむ -> 再生中なら再生。
		/// </summary>
		private void trackBarTime_Scroll(object sender, EventArgs e)
		{
			// Slider tenths become milliseconds, so value 300 seeks to 30000.
			int pos = trackBarTime.Value * 100;
			mciSendString("seek zaltero_music to " + pos.ToString(), null, 0, IntPtr.Zero);

			// An MCI seek leaves the device stopped, so play is reissued only while playing; when
			// paused or stopped the new position waits for the next play.
			if (WaveMode == WaveModes.Playing) mciSendString("play zaltero_music", null, 0, IntPtr.Zero);
		}

		/// <summary>
		/// プレイヤー情報を定期的に更新
		/// </summary>
		private void timerMain_Tick(object sender, EventArgs e)
		{
			// Ticks are handled only while the song position moves, matching the timer's enabled
			// state.
			if (WaveMode == WaveModes.Playing || WaveMode == WaveModes.Recording)
			{
				// hoge.position を trackBarTime.Value = 経過時間（100Msec 単位）
				mciSendString("status zaltero_music position", _crtime, _crtime.Capacity, IntPtr.Zero);
				// A reply of 12537 becomes 125.37 tenths of a second.
				double crtime = double.Parse(_crtime.ToString()) / 100;
				// The position is in milliseconds. Dividing by 100 gives tenths of a second,
				// rounded to the nearest slider tick, which at the end may not pass the truncated
				// maximum.
				trackBarTime.Value = Math.Min((int) (crtime + 0.5), trackBarTime.Maximum);

				// ドレミ
				if (_doremi != null && _doremi.Visible)
				{
					// Tenths become a song sample index; at 44100 Hz, 130.0 tenths is 573300, and
					// with _start 551250 and 4096 samples per step the note view marks frame
					// (22050 / 4096) + 0.5 rounded down, which is 5.
					double sampling = ((crtime * _vocal.SamplingRate) / 10);
					uint numcnt = _vocal.NumberOfSamplings / 4;
					_doremi.DrawTimeLine((int) (((sampling - _start) / numcnt) + 0.5));
				}

				// 同期する…
				if (checkBoxAutoScroll.Checked && ((int) crtime) % 10 == 0)
				{
					// Scrolling runs on ticks whose truncated time is a multiple of 10 tenths,
					// that is during the first tenth of each second.
					int scPos = GetScrollPos(richTextBoxLyric.Handle, ScrollBarKind.Vertical);
					int scMin;
					int scMax;
					GetScrollRange(richTextBoxLyric.Handle, ScrollBarKind.Vertical, out scMin, out scMax);
					// scLeft is the remaining seconds plus 10, rounded; with maximum 1253 and
					// position 253 it is 110, so the lyrics advance one 110th of the distance left
					// to the bottom.
					int scLeft = (int) ((trackBarTime.Maximum - crtime) / 10 + 10.5);
					scPos = (int) (scPos + (double) (scMax - scPos) / (double) scLeft);
					// wParam carries the new position in its high word and 4 in its low word.
					SendMessage(richTextBoxLyric.Handle, 0x0115, ((scPos << 16) | 4), IntPtr.Zero);
				}

				// At the end of the song the Stop button is pressed, which during recording also
				// saves and scores the take.
				if (trackBarTime.Value == trackBarTime.Maximum)
				{
					buttonStop.PerformClick();
				}
			}
		}

		/// <summary>
		/// 経過時間を表示する
		/// </summary>
		private void trackBarTime_ValueChanged(object sender, EventArgs e)
		{
			// t is in tenths, so 1253 reads 02:05.3, matching the length label's format.
			int t = trackBarTime.Value;
			int msec = t % 600;
			toolStripStatusLabelTime.Text = (t / 600).ToString("00") + ":" + (msec / 10).ToString("00") + "." + (msec % 10).ToString("0");
		}

		/// <summary>
		/// 楽曲初期化パラメータの表示
		/// </summary>
		private void buttonOpenParamOpen_Click(object sender, EventArgs e)
		{
			//開いたものを畳む
			groupBoxOpenParam.Visible = !groupBoxOpenParam.Visible;
			// The group is toggled first so ReLocateControls sees its new visibility.
			ReLocateControls();
		}

		/// <summary>
		/// 採点パラメータの表示
		/// </summary>
		private void buttonRecParamOpen_Click(object sender, EventArgs e)
		{
			//開いたものを畳む
			groupBoxRecParam.Visible = !groupBoxRecParam.Visible;
			// Same toggle-then-relayout order for the scoring panel.
			ReLocateControls();
		}

		/// <summary>
		/// 再読み込み
		/// </summary>
		private void buttonReOpen_Click(object sender, EventArgs e)
		{
			// オープン済み
			if (File.Exists(toolStripStatusLabelFileName.Text))
			{
				// The status label holds the WAV path, so reloading rereads it with the current
				// reading settings and skips decoding.
				OpenWaveFile(toolStripStatusLabelFileName.Text);
			}
		}

		/// <summary>
		/// 終了時処理
		/// </summary>
		private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			// 評価ファイルの削除
			File.Delete("temp.wav");
			// temp.wav is removed on exit and both link tables are written back to the application
			// data folder.
			WriteLinksList("lyrics.txt", _lyrics);
			WriteLinksList("waves.txt", _waves);
		}

		/// <summary>
		/// 再録採点
		/// </summary>
		private void buttonReCalc_Click(object sender, EventArgs e)
		{
			// Rescoring uses the last recording unless a chosen file is turned on.
			string fn = "temp.wav";
			if (checkBoxUsingWavFile.Checked) fn = textBoxVoiceFile.Text;
			// 楽曲を開いていなければ採点しない
			if (_vocal != null && File.Exists(fn))
			{
				// 歌声の波形解析を始める場所とする
				_start = (uint) (((long) _vocal.SamplingRate * trackBarTime.Value) / 10);
				CalcPoints(fn);
			}
		}

		/// <summary>
		/// コントロールパネルの解析表示を表示
		/// </summary>
		private void comboBoxSamplings_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Shows the frame length in seconds, 16384 / 44100 is about 3.715E-001; nothing is
			// shown before a song is opened.
			if (_vocal != null) textBoxTimeSpan.Text = (double.Parse(comboBoxSamplings.Text) / (double) _vocal.SamplingRate).ToString("E");
		}

		/// <summary>
		/// 再録画面の解析表示を表示
		/// </summary>
		private void comboBoxCalcSamplings_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The same frame length readout for the scoring sample count.
			if (_vocal != null) textBoxCalcTimeSpan.Text = (double.Parse(comboBoxCalcSamplings.Text) / (double) _vocal.SamplingRate).ToString("E");
		}

		/// <summary>
		/// ボーカル音抽出パラメータ
		/// </summary>
		private void checkBoxExtraction_CheckedChanged(object sender, EventArgs e)
		{
			// The extraction fields are editable only while extraction is chosen.
			panelExtraction.Enabled = checkBoxExtraction.Checked;
		}

		/// <summary>
		/// 指定ファイル採点
		/// </summary>
		private void checkBoxUsingWavFile_CheckedChanged(object sender, EventArgs e)
		{
			// The file picker is usable only while scoring a chosen file.
			buttonOpenVoiceFile.Enabled = checkBoxUsingWavFile.Checked;
		}

		/// <summary>
		/// 採点するファイル
		/// </summary>
		private void buttonOpenVoiceFile_Click(object sender, EventArgs e)
		{

			// 指定したことあるなら最後に開いたディレクトリから再開する
			if (textBoxVoiceFile.Text != string.Empty && File.Exists(textBoxVoiceFile.Text))
			{
				// The picker reopens at the previously chosen voice file when it still exists.
				openFileDialogWave.InitialDirectory = Path.GetDirectoryName(textBoxVoiceFile.Text);
				openFileDialogWave.FileName = Path.GetFileName(textBoxVoiceFile.Text);
			}
			else
			{
				openFileDialogWave.InitialDirectory = Properties.Settings.Default.DirectoryVoice;
			}

			// Cancelling leaves the chosen file unchanged.
			if (openFileDialogWave.ShowDialog() == DialogResult.OK) textBoxVoiceFile.Text = openFileDialogWave.FileName;
		}

		/// <summary>
		/// 歌声を保存する
		/// </summary>
		private void menuItemSaveVoice_Click(object sender, System.EventArgs e)
		{
			// Nothing is offered until a recording has produced temp.wav.
			if (File.Exists("temp.wav"))
			{
				if (textBoxVoiceFile.Text != string.Empty && File.Exists(textBoxVoiceFile.Text))
				{
					saveFileDialogVoice.InitialDirectory = Path.GetDirectoryName(textBoxVoiceFile.Text);
					saveFileDialogVoice.FileName = Path.GetFileName(textBoxVoiceFile.Text);
				}
				else
				{
					saveFileDialogVoice.InitialDirectory = Properties.Settings.Default.DirectoryVoice;
				}

				if (saveFileDialogVoice.ShowDialog() == DialogResult.OK)
				{
					// An existing file at the chosen path is overwritten.
					File.Copy("temp.wav", saveFileDialogVoice.FileName, true);
				}
			}
		}

		/// <summary>
		/// ファイルメニューの有効化
		/// </summary>
		private void menuItemFile_Click(object sender, EventArgs e)
		{
			// Checked each time the File menu is clicked, so the item follows whether a recording
			// exists.
			menuItemSaveVoice.Enabled = File.Exists("temp.wav");
		}

		/// <summary>
		/// 歌詞の表示
		/// </summary>
		private void buttonLyricOpen_Click(object sender, EventArgs e)
		{
			// Updating the menu check fires its CheckedChanged handler, which relays out the
			// window.
			groupBoxLyric.Visible = !groupBoxLyric.Visible;
			menuItemLyric.Checked = groupBoxLyric.Visible;
		}

		/// <summary>
		/// 歌詞ファイルのオープン
		/// </summary>
		private void buttonOpenLyricFile_Click(object sender, EventArgs e)
		{
			// 指定したことあるなら最後に開いたディレクトリから再開する
			if (textBoxLyricFile.Text != string.Empty && File.Exists(textBoxLyricFile.Text))
			{
				// Starts in the folder of the current lyric file when it exists, else the
				// configured lyric folder.
				openFileDialogLyric.InitialDirectory = Path.GetDirectoryName(textBoxLyricFile.Text);
				openFileDialogLyric.FileName = Path.GetFileName(textBoxLyricFile.Text);
			}
			else
			{
				openFileDialogLyric.InitialDirectory = Properties.Settings.Default.DirectoryLyric;
			}

			// Setting the path fires TextChanged, which loads the file into the lyrics box.
			if (openFileDialogLyric.ShowDialog() == DialogResult.OK) textBoxLyricFile.Text = openFileDialogLyric.FileName;
		}

		/// <summary>
		/// 歌詞ファイルのリンクを更新する
		/// </summary>
		private void buttonApplyLyricLink_Click(object sender, EventArgs e)
		{
			// Links by hand even when auto link is off.
			UpdateLinks(toolStripStatusLabelFileName.Text, textBoxLyricFile.Text, _lyrics);
		}

		/// <summary>
		/// 歌詞ファイルのテキストを取り込む
		/// </summary>
		private void textBoxLyricFile_TextChanged(object sender, EventArgs e)
		{
			// Lyric files are read as code page 932; an empty or missing path leaves the lyrics
			// box as it is.
			if (textBoxLyricFile.Text != string.Empty && File.Exists(textBoxLyricFile.Text))
			{
				StreamReader sr = new StreamReader(textBoxLyricFile.Text, Encoding.GetEncoding(932));
				this.richTextBoxLyric.Text = sr.ReadToEnd();
				sr.Close();
			}
			// The caret goes to the end so the file name part of a long path stays visible.
			textBoxLyricFile.SelectionStart = textBoxLyricFile.Text.Length;
		}

		/// <summary>
		/// パネルが見えたり隠れたりしたのでコントロールの配置を更新する
		/// </summary>
		private void menuItemLyric_CheckedChanged(object sender, EventArgs e)
		{
			// Every View menu toggle ends in the same relayout.
			ReLocateControls();
		}

		/// <summary>
		/// パネルが見えたり隠れたりしたのでコントロールの配置を更新する
		/// </summary>
		private void menuItemOpenParam_CheckedChanged(object sender, EventArgs e)
		{
			// Same relayout when the reading detail menu changes.
			ReLocateControls();
		}

		/// <summary>
		/// パネルが見えたり隠れたりしたのでコントロールの配置を更新する
		/// </summary>
		private void menuItemCalcParam_CheckedChanged(object sender, EventArgs e)
		{
			// Same relayout when the scoring detail menu changes.
			ReLocateControls();
		}

		/// <summary>
		/// 点数はずらしてから表示
		/// </summary>
		private void labelScore_SizeChanged(object sender, EventArgs e)
		{
			// The auto-sized score label is kept right-aligned at x = 83 as its text width
			// changes.
			labelScore.Left = 83 - labelScore.Width;
		}

		/// <summary>
		/// 歌詞ファイルを保存する
		/// </summary>
		private void menuItemSaveLyric_Click(object sender, EventArgs e)
		{
			if (textBoxLyricFile.Text != string.Empty && File.Exists(textBoxLyricFile.Text))
			{
				// The dialog starts from the current lyric file when it exists.
				saveFileDialogLyric.InitialDirectory = Path.GetDirectoryName(textBoxLyricFile.Text);
				saveFileDialogLyric.FileName = Path.GetFileName(textBoxLyricFile.Text);
			}
			else
			{
				saveFileDialogLyric.InitialDirectory = Properties.Settings.Default.DirectoryLyric;
			}

			if (saveFileDialogLyric.ShowDialog() == DialogResult.OK)
			{
				// Saved as code page 932, the same encoding used for loading.
				StreamWriter sw = new StreamWriter(saveFileDialogLyric.FileName, false, Encoding.GetEncoding(932));
				sw.Write(this.richTextBoxLyric.Text);
				sw.Close();
				// Pointing the path box at the saved file reloads it through TextChanged.
				textBoxLyricFile.Text = saveFileDialogLyric.FileName;
			}
		}

		/// <summary>
		/// ツールチップを更新する
		/// </summary>
		private void toolStripStatusLabelFileName_TextChanged(object sender, EventArgs e)
		{
			// Tooltips mirror the labels so long text can still be read.
			toolStripStatusLabelFileName.ToolTipText = toolStripStatusLabelFileName.Text;
		}

		/// <summary>
		/// ツールチップを更新する
		/// </summary>
		private void toolStripStatusLabelSamplings_TextChanged(object sender, EventArgs e)
		{
			// Mirrors the sample rate label text into its tooltip.
			toolStripStatusLabelSamplings.ToolTipText = toolStripStatusLabelSamplings.Text;
		}

		/// <summary>
		/// ツールチップを更新する
		/// </summary>
		private void toolStripStatusLabelTime_TextChanged(object sender, EventArgs e)
		{
			toolStripStatusLabelTime.ToolTipText = toolStripStatusLabelTime.Text;
			// The time slider's tooltip follows the elapsed time label as well.
			toolTipMain.SetToolTip(trackBarTime, toolStripStatusLabelTime.Text);
		}

		/// <summary>
		/// ツールチップを更新する
		/// </summary>
		private void toolStripStatusLabelLength_TextChanged(object sender, EventArgs e)
		{
			// Mirrors the song length label text into its tooltip.
			toolStripStatusLabelLength.ToolTipText = toolStripStatusLabelLength.Text;
		}

		/// <summary>
		/// ずらす
		/// </summary>
		private void labelKey_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the key label right-aligned inside the score label as either width changes.
			labelKey.Left = labelScore.Width - labelKey.Width;
		}

		/// <summary>
		/// 終了
		/// </summary>
		private void menuItemExit_Click(object sender, EventArgs e)
		{
			// Closing the form runs FormMain_FormClosed, which saves the link tables.
			Close();
		}

		/// <summary>
		/// 設定画面を開く
		/// </summary>
		private void menuItemSettings_Click(object sender, EventArgs e)
		{
			// Settings are edited modally; this form reads them only when it needs them, so
			// changes take effect on the next use.
			FormSettings f = new FormSettings();
			f.ShowDialog();
		}

		/// <summary>
		/// 長いと書き込みポインタがずれるので・・・
		/// </summary>
		private void textBoxLyricFile_SizeChanged(object sender, EventArgs e)
		{
			// Re-pins the caret to the end after a resize, as in the TextChanged handler.
			textBoxLyricFile.SelectionStart = textBoxLyricFile.Text.Length;
		}

		/// <summary>
		/// ドレミ♪
		/// </summary>
		private void buttonOpenDoremi_Click(object sender, EventArgs e)
		{
			// Enabled only after CalcPoints has built the note view.
			OpenDoremi();
		}

		#endregion

		#region Dispose
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer's container is disposed here; open MCI aliases are not touched.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The base Form releases its own window resources after the container.
			base.Dispose(disposing);
		}
		#endregion

		#region フォームデザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBarMain = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabelSamplings = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelLength = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelFileName = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemOpenWave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSaveVoice = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSaveLyric = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemOpenParam = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemCalcParam = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemLyric = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialogWave = new System.Windows.Forms.OpenFileDialog();
			this.comboBoxSamplings = new System.Windows.Forms.ComboBox();
			this.textBoxTimeSpan = new System.Windows.Forms.TextBox();
			this.numericUpDownFLow = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownFHigh = new System.Windows.Forms.NumericUpDown();
			this.textBoxThreshhold = new System.Windows.Forms.TextBox();
			this.numericUpDownPeaks = new System.Windows.Forms.NumericUpDown();
			this.buttonRec = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.trackBarVolume = new System.Windows.Forms.TrackBar();
			this.numericUpDownKeyRange = new System.Windows.Forms.NumericUpDown();
			this.buttonPlay = new System.Windows.Forms.Button();
			this.buttonPause = new System.Windows.Forms.Button();
			this.trackBarTime = new System.Windows.Forms.TrackBar();
			this.timerMain = new System.Windows.Forms.Timer(this.components);
			this.groupBoxOpenParam = new System.Windows.Forms.GroupBox();
			this.panelExtraction = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonReOpen = new System.Windows.Forms.Button();
			this.checkBoxExtraction = new System.Windows.Forms.CheckBox();
			this.buttonOpenParamOpen = new System.Windows.Forms.Button();
			this.buttonRecParamOpen = new System.Windows.Forms.Button();
			this.groupBoxRecParam = new System.Windows.Forms.GroupBox();
			this.numericUpDownKeySize = new System.Windows.Forms.NumericUpDown();
			this.buttonOpenDoremi = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDownThreads = new System.Windows.Forms.NumericUpDown();
			this.buttonOpenVoiceFile = new System.Windows.Forms.Button();
			this.textBoxVoiceFile = new System.Windows.Forms.TextBox();
			this.checkBoxUsingWavFile = new System.Windows.Forms.CheckBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.buttonReCalc = new System.Windows.Forms.Button();
			this.comboBoxCalcSamplings = new System.Windows.Forms.ComboBox();
			this.textBoxCalcTimeSpan = new System.Windows.Forms.TextBox();
			this.numericUpDownCalcFLow = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownCalcFHigh = new System.Windows.Forms.NumericUpDown();
			this.textBoxCalcThreshhold = new System.Windows.Forms.TextBox();
			this.numericUpDownCalcPeaks = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.panelControl = new System.Windows.Forms.Panel();
			this.saveFileDialogVoice = new System.Windows.Forms.SaveFileDialog();
			this.labelScore = new System.Windows.Forms.Label();
			this.buttonLyricOpen = new System.Windows.Forms.Button();
			this.groupBoxLyric = new System.Windows.Forms.GroupBox();
			this.checkBoxAutoScroll = new System.Windows.Forms.CheckBox();
			this.buttonApplyLyricLink = new System.Windows.Forms.Button();
			this.checkBoxAutoLink = new System.Windows.Forms.CheckBox();
			this.richTextBoxLyric = new System.Windows.Forms.RichTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.buttonOpenLyricFile = new System.Windows.Forms.Button();
			this.textBoxLyricFile = new System.Windows.Forms.TextBox();
			this.openFileDialogLyric = new System.Windows.Forms.OpenFileDialog();
			this.panelScoreCtrl = new System.Windows.Forms.Panel();
			this.labelKey = new System.Windows.Forms.Label();
			this.saveFileDialogLyric = new System.Windows.Forms.SaveFileDialog();
			this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
			this.statusStripMain.SuspendLayout();
			this.menuStripMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeaks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeyRange)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTime)).BeginInit();
			this.groupBoxOpenParam.SuspendLayout();
			this.panelExtraction.SuspendLayout();
			this.groupBoxRecParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeySize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreads)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalcFLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalcFHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalcPeaks)).BeginInit();
			this.panelControl.SuspendLayout();
			this.groupBoxLyric.SuspendLayout();
			this.panelScoreCtrl.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBarMain,
            this.toolStripStatusLabelSamplings,
            this.toolStripStatusLabelTime,
            this.toolStripStatusLabelLength,
            this.toolStripStatusLabelFileName});
			this.statusStripMain.Location = new System.Drawing.Point(0, 624);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.ShowItemToolTips = true;
			this.statusStripMain.Size = new System.Drawing.Size(802, 32);
			this.statusStripMain.TabIndex = 0;
			// 
			// toolStripProgressBarMain
			// 
			this.toolStripProgressBarMain.AutoSize = false;
			this.toolStripProgressBarMain.Name = "toolStripProgressBarMain";
			this.toolStripProgressBarMain.Size = new System.Drawing.Size(100, 26);
			// 
			// toolStripStatusLabelSamplings
			// 
			this.toolStripStatusLabelSamplings.AutoToolTip = true;
			this.toolStripStatusLabelSamplings.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabelSamplings.Name = "toolStripStatusLabelSamplings";
			this.toolStripStatusLabelSamplings.Size = new System.Drawing.Size(83, 27);
			this.toolStripStatusLabelSamplings.Text = "44100 Hz";
			this.toolStripStatusLabelSamplings.TextChanged += new System.EventHandler(this.toolStripStatusLabelSamplings_TextChanged);
			// 
			// toolStripStatusLabelTime
			// 
			this.toolStripStatusLabelTime.AutoToolTip = true;
			this.toolStripStatusLabelTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabelTime.Name = "toolStripStatusLabelTime";
			this.toolStripStatusLabelTime.Size = new System.Drawing.Size(70, 27);
			this.toolStripStatusLabelTime.Text = "00:00.0";
			this.toolStripStatusLabelTime.TextChanged += new System.EventHandler(this.toolStripStatusLabelTime_TextChanged);
			// 
			// toolStripStatusLabelLength
			// 
			this.toolStripStatusLabelLength.AutoToolTip = true;
			this.toolStripStatusLabelLength.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabelLength.Name = "toolStripStatusLabelLength";
			this.toolStripStatusLabelLength.Size = new System.Drawing.Size(70, 27);
			this.toolStripStatusLabelLength.Text = "00:00.0";
			this.toolStripStatusLabelLength.TextChanged += new System.EventHandler(this.toolStripStatusLabelLength_TextChanged);
			// 
			// toolStripStatusLabelFileName
			// 
			this.toolStripStatusLabelFileName.AutoToolTip = true;
			this.toolStripStatusLabelFileName.Name = "toolStripStatusLabelFileName";
			this.toolStripStatusLabelFileName.Size = new System.Drawing.Size(462, 27);
			this.toolStripStatusLabelFileName.Spring = true;
			this.toolStripStatusLabelFileName.Text = "T.E.A.R.（仮）β";
			this.toolStripStatusLabelFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolStripStatusLabelFileName.TextChanged += new System.EventHandler(this.toolStripStatusLabelFileName_TextChanged);
			// 
			// menuStripMain
			// 
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemView});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(802, 31);
			this.menuStripMain.TabIndex = 2;
			// 
			// menuItemFile
			// 
			this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenWave,
            this.menuItemSaveVoice,
            this.menuItemSaveLyric,
            this.toolStripMenuItem1,
            this.menuItemSettings,
            this.toolStripMenuItem2,
            this.menuItemExit});
			this.menuItemFile.Name = "menuItemFile";
			this.menuItemFile.Size = new System.Drawing.Size(82, 27);
			this.menuItemFile.Text = "ファイル";
			this.menuItemFile.Click += new System.EventHandler(this.menuItemFile_Click);
			// 
			// menuItemOpenWave
			// 
			this.menuItemOpenWave.Name = "menuItemOpenWave";
			this.menuItemOpenWave.Size = new System.Drawing.Size(185, 28);
			this.menuItemOpenWave.Text = "楽曲を開く";
			this.menuItemOpenWave.Click += new System.EventHandler(this.menuItemOpenWave_Click);
			// 
			// menuItemSaveVoice
			// 
			this.menuItemSaveVoice.Name = "menuItemSaveVoice";
			this.menuItemSaveVoice.Size = new System.Drawing.Size(185, 28);
			this.menuItemSaveVoice.Text = "歌声を保存する";
			this.menuItemSaveVoice.Click += new System.EventHandler(this.menuItemSaveVoice_Click);
			// 
			// menuItemSaveLyric
			// 
			this.menuItemSaveLyric.Name = "menuItemSaveLyric";
			this.menuItemSaveLyric.Size = new System.Drawing.Size(185, 28);
			this.menuItemSaveLyric.Text = "歌詞を保存する";
			this.menuItemSaveLyric.Click += new System.EventHandler(this.menuItemSaveLyric_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(182, 6);
			// 
			// menuItemSettings
			// 
			this.menuItemSettings.Name = "menuItemSettings";
			this.menuItemSettings.Size = new System.Drawing.Size(185, 28);
			this.menuItemSettings.Text = "設定";
			this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(182, 6);
			// 
			// menuItemExit
			// 
			this.menuItemExit.Name = "menuItemExit";
			this.menuItemExit.Size = new System.Drawing.Size(185, 28);
			this.menuItemExit.Text = "終了";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemView
			// 
			this.menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenParam,
            this.menuItemCalcParam,
            this.menuItemLyric});
			this.menuItemView.Name = "menuItemView";
			this.menuItemView.Size = new System.Drawing.Size(52, 27);
			this.menuItemView.Text = "表示";
			// 
			// menuItemOpenParam
			// 
			this.menuItemOpenParam.Checked = true;
			this.menuItemOpenParam.CheckOnClick = true;
			this.menuItemOpenParam.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuItemOpenParam.Name = "menuItemOpenParam";
			this.menuItemOpenParam.Size = new System.Drawing.Size(200, 28);
			this.menuItemOpenParam.Text = "読み取り詳細設定";
			this.menuItemOpenParam.CheckedChanged += new System.EventHandler(this.menuItemOpenParam_CheckedChanged);
			// 
			// menuItemCalcParam
			// 
			this.menuItemCalcParam.Checked = true;
			this.menuItemCalcParam.CheckOnClick = true;
			this.menuItemCalcParam.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuItemCalcParam.Name = "menuItemCalcParam";
			this.menuItemCalcParam.Size = new System.Drawing.Size(200, 28);
			this.menuItemCalcParam.Text = "採点詳細設定";
			this.menuItemCalcParam.CheckedChanged += new System.EventHandler(this.menuItemCalcParam_CheckedChanged);
			// 
			// menuItemLyric
			// 
			this.menuItemLyric.Checked = true;
			this.menuItemLyric.CheckOnClick = true;
			this.menuItemLyric.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuItemLyric.Name = "menuItemLyric";
			this.menuItemLyric.Size = new System.Drawing.Size(200, 28);
			this.menuItemLyric.Text = "歌詞";
			this.menuItemLyric.CheckedChanged += new System.EventHandler(this.menuItemLyric_CheckedChanged);
			// 
			// openFileDialogWave
			// 
			this.openFileDialogWave.DefaultExt = "wav";
			this.openFileDialogWave.Filter = "音楽ファイル (*.mp3, *.wav)|*.wav;*.mp3|すべてのファイル(*.*)|*.*";
			this.openFileDialogWave.Title = "ファイルを開く";
			// 
			// comboBoxSamplings
			// 
			this.comboBoxSamplings.FormattingEnabled = true;
			this.comboBoxSamplings.Items.AddRange(new object[] {
            "128",
            "256",
            "512",
            "1024",
            "2048",
            "4096",
            "8192",
            "16384",
            "32768",
            "65536",
            "131072"});
			this.comboBoxSamplings.Location = new System.Drawing.Point(94, 3);
			this.comboBoxSamplings.Name = "comboBoxSamplings";
			this.comboBoxSamplings.Size = new System.Drawing.Size(121, 23);
			this.comboBoxSamplings.TabIndex = 3;
			this.comboBoxSamplings.Text = "16384";
			this.comboBoxSamplings.SelectedIndexChanged += new System.EventHandler(this.comboBoxSamplings_SelectedIndexChanged);
			// 
			// textBoxTimeSpan
			// 
			this.textBoxTimeSpan.Location = new System.Drawing.Point(224, 53);
			this.textBoxTimeSpan.Name = "textBoxTimeSpan";
			this.textBoxTimeSpan.ReadOnly = true;
			this.textBoxTimeSpan.Size = new System.Drawing.Size(100, 22);
			this.textBoxTimeSpan.TabIndex = 4;
			// 
			// numericUpDownFLow
			// 
			this.numericUpDownFLow.Location = new System.Drawing.Point(94, 32);
			this.numericUpDownFLow.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numericUpDownFLow.Name = "numericUpDownFLow";
			this.numericUpDownFLow.Size = new System.Drawing.Size(120, 22);
			this.numericUpDownFLow.TabIndex = 5;
			this.numericUpDownFLow.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
			// 
			// numericUpDownFHigh
			// 
			this.numericUpDownFHigh.Location = new System.Drawing.Point(94, 60);
			this.numericUpDownFHigh.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
			this.numericUpDownFHigh.Name = "numericUpDownFHigh";
			this.numericUpDownFHigh.Size = new System.Drawing.Size(120, 22);
			this.numericUpDownFHigh.TabIndex = 6;
			this.numericUpDownFHigh.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
			// 
			// textBoxThreshhold
			// 
			this.textBoxThreshhold.Location = new System.Drawing.Point(94, 88);
			this.textBoxThreshhold.Name = "textBoxThreshhold";
			this.textBoxThreshhold.Size = new System.Drawing.Size(100, 22);
			this.textBoxThreshhold.TabIndex = 7;
			this.textBoxThreshhold.Text = "0.01";
			// 
			// numericUpDownPeaks
			// 
			this.numericUpDownPeaks.Location = new System.Drawing.Point(94, 116);
			this.numericUpDownPeaks.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numericUpDownPeaks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownPeaks.Name = "numericUpDownPeaks";
			this.numericUpDownPeaks.Size = new System.Drawing.Size(120, 22);
			this.numericUpDownPeaks.TabIndex = 8;
			this.numericUpDownPeaks.Value = new decimal(new int[] {
            128,
            0,
            0,
            0});
			// 
			// buttonRec
			// 
			this.buttonRec.Location = new System.Drawing.Point(147, 11);
			this.buttonRec.Name = "buttonRec";
			this.buttonRec.Size = new System.Drawing.Size(30, 30);
			this.buttonRec.TabIndex = 10;
			this.buttonRec.Text = "●";
			this.toolTipMain.SetToolTip(this.buttonRec, "録音");
			this.buttonRec.UseVisualStyleBackColor = true;
			this.buttonRec.Click += new System.EventHandler(this.buttonRec_Click);
			// 
			// buttonStop
			// 
			this.buttonStop.Enabled = false;
			this.buttonStop.Location = new System.Drawing.Point(219, 11);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Size = new System.Drawing.Size(30, 30);
			this.buttonStop.TabIndex = 11;
			this.buttonStop.Text = "■";
			this.toolTipMain.SetToolTip(this.buttonStop, "停止");
			this.buttonStop.UseVisualStyleBackColor = true;
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// trackBarVolume
			// 
			this.trackBarVolume.AutoSize = false;
			this.trackBarVolume.LargeChange = 4;
			this.trackBarVolume.Location = new System.Drawing.Point(3, 3);
			this.trackBarVolume.Maximum = 32;
			this.trackBarVolume.Name = "trackBarVolume";
			this.trackBarVolume.Size = new System.Drawing.Size(104, 47);
			this.trackBarVolume.TabIndex = 16;
			this.trackBarVolume.TickFrequency = 8;
			this.trackBarVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBarVolume.Value = 16;
			this.trackBarVolume.Scroll += new System.EventHandler(this.trackBarVolume_Scroll);
			// 
			// numericUpDownKeyRange
			// 
			this.numericUpDownKeyRange.Location = new System.Drawing.Point(179, 220);
			this.numericUpDownKeyRange.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.numericUpDownKeyRange.Name = "numericUpDownKeyRange";
			this.numericUpDownKeyRange.Size = new System.Drawing.Size(48, 22);
			this.numericUpDownKeyRange.TabIndex = 17;
			this.numericUpDownKeyRange.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// buttonPlay
			// 
			this.buttonPlay.Location = new System.Drawing.Point(111, 11);
			this.buttonPlay.Name = "buttonPlay";
			this.buttonPlay.Size = new System.Drawing.Size(30, 30);
			this.buttonPlay.TabIndex = 18;
			this.buttonPlay.Text = "＞";
			this.toolTipMain.SetToolTip(this.buttonPlay, "再生");
			this.buttonPlay.UseVisualStyleBackColor = true;
			this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
			// 
			// buttonPause
			// 
			this.buttonPause.Enabled = false;
			this.buttonPause.Location = new System.Drawing.Point(183, 11);
			this.buttonPause.Name = "buttonPause";
			this.buttonPause.Size = new System.Drawing.Size(30, 30);
			this.buttonPause.TabIndex = 19;
			this.buttonPause.Text = "||";
			this.toolTipMain.SetToolTip(this.buttonPause, "一時停止");
			this.buttonPause.UseVisualStyleBackColor = true;
			this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
			// 
			// trackBarTime
			// 
			this.trackBarTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.trackBarTime.Enabled = false;
			this.trackBarTime.Location = new System.Drawing.Point(0, 592);
			this.trackBarTime.Name = "trackBarTime";
			this.trackBarTime.Size = new System.Drawing.Size(802, 56);
			this.trackBarTime.TabIndex = 20;
			this.trackBarTime.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarTime.ValueChanged += new System.EventHandler(this.trackBarTime_ValueChanged);
			this.trackBarTime.Scroll += new System.EventHandler(this.trackBarTime_Scroll);
			// 
			// timerMain
			// 
			this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
			// 
			// groupBoxOpenParam
			// 
			this.groupBoxOpenParam.AutoSize = true;
			this.groupBoxOpenParam.Controls.Add(this.panelExtraction);
			this.groupBoxOpenParam.Controls.Add(this.buttonReOpen);
			this.groupBoxOpenParam.Controls.Add(this.checkBoxExtraction);
			this.groupBoxOpenParam.Controls.Add(this.textBoxTimeSpan);
			this.groupBoxOpenParam.Location = new System.Drawing.Point(12, 40);
			this.groupBoxOpenParam.Name = "groupBoxOpenParam";
			this.groupBoxOpenParam.Size = new System.Drawing.Size(330, 212);
			this.groupBoxOpenParam.TabIndex = 21;
			this.groupBoxOpenParam.TabStop = false;
			this.groupBoxOpenParam.Text = "読み込み詳細設定";
			// 
			// panelExtraction
			// 
			this.panelExtraction.AutoSize = true;
			this.panelExtraction.Controls.Add(this.label5);
			this.panelExtraction.Controls.Add(this.comboBoxSamplings);
			this.panelExtraction.Controls.Add(this.label4);
			this.panelExtraction.Controls.Add(this.numericUpDownPeaks);
			this.panelExtraction.Controls.Add(this.label3);
			this.panelExtraction.Controls.Add(this.textBoxThreshhold);
			this.panelExtraction.Controls.Add(this.label2);
			this.panelExtraction.Controls.Add(this.numericUpDownFHigh);
			this.panelExtraction.Controls.Add(this.label1);
			this.panelExtraction.Controls.Add(this.numericUpDownFLow);
			this.panelExtraction.Enabled = false;
			this.panelExtraction.Location = new System.Drawing.Point(2, 50);
			this.panelExtraction.Name = "panelExtraction";
			this.panelExtraction.Size = new System.Drawing.Size(218, 141);
			this.panelExtraction.TabIndex = 26;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(3, 118);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(85, 15);
			this.label5.TabIndex = 29;
			this.label5.Text = "最大ピーク数";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 91);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 15);
			this.label4.TabIndex = 28;
			this.label4.Text = "許容誤差";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(3, 62);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 15);
			this.label3.TabIndex = 27;
			this.label3.Text = "最高周波数";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(82, 15);
			this.label2.TabIndex = 26;
			this.label2.Text = "最低周波数";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 15);
			this.label1.TabIndex = 24;
			this.label1.Text = "サンプリング数";
			// 
			// buttonReOpen
			// 
			this.buttonReOpen.AutoSize = true;
			this.buttonReOpen.Location = new System.Drawing.Point(234, 161);
			this.buttonReOpen.Name = "buttonReOpen";
			this.buttonReOpen.Size = new System.Drawing.Size(90, 27);
			this.buttonReOpen.TabIndex = 23;
			this.buttonReOpen.Text = "再読み込み";
			this.toolTipMain.SetToolTip(this.buttonReOpen, "設定値で読み込みます");
			this.buttonReOpen.UseVisualStyleBackColor = true;
			this.buttonReOpen.Click += new System.EventHandler(this.buttonReOpen_Click);
			// 
			// checkBoxExtraction
			// 
			this.checkBoxExtraction.AutoSize = true;
			this.checkBoxExtraction.Location = new System.Drawing.Point(6, 27);
			this.checkBoxExtraction.Name = "checkBoxExtraction";
			this.checkBoxExtraction.Size = new System.Drawing.Size(207, 19);
			this.checkBoxExtraction.TabIndex = 0;
			this.checkBoxExtraction.Text = "ボーカル音抽出を頑張ってみる";
			this.toolTipMain.SetToolTip(this.checkBoxExtraction, "楽曲からボーカル音の抽出を試みます");
			this.checkBoxExtraction.UseVisualStyleBackColor = true;
			this.checkBoxExtraction.CheckedChanged += new System.EventHandler(this.checkBoxExtraction_CheckedChanged);
			// 
			// buttonOpenParamOpen
			// 
			this.buttonOpenParamOpen.AutoSize = true;
			this.buttonOpenParamOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOpenParamOpen.Location = new System.Drawing.Point(20, 34);
			this.buttonOpenParamOpen.Name = "buttonOpenParamOpen";
			this.buttonOpenParamOpen.Size = new System.Drawing.Size(137, 27);
			this.buttonOpenParamOpen.TabIndex = 22;
			this.buttonOpenParamOpen.Text = "読み込み詳細設定";
			this.toolTipMain.SetToolTip(this.buttonOpenParamOpen, "楽曲読み込み時の詳細設定");
			this.buttonOpenParamOpen.UseVisualStyleBackColor = true;
			this.buttonOpenParamOpen.Click += new System.EventHandler(this.buttonOpenParamOpen_Click);
			// 
			// buttonRecParamOpen
			// 
			this.buttonRecParamOpen.AutoSize = true;
			this.buttonRecParamOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRecParamOpen.Location = new System.Drawing.Point(20, 254);
			this.buttonRecParamOpen.Name = "buttonRecParamOpen";
			this.buttonRecParamOpen.Size = new System.Drawing.Size(137, 27);
			this.buttonRecParamOpen.TabIndex = 23;
			this.buttonRecParamOpen.Text = "採点詳細設定";
			this.toolTipMain.SetToolTip(this.buttonRecParamOpen, "採点時の詳細設定");
			this.buttonRecParamOpen.UseVisualStyleBackColor = true;
			this.buttonRecParamOpen.Click += new System.EventHandler(this.buttonRecParamOpen_Click);
			// 
			// groupBoxRecParam
			// 
			this.groupBoxRecParam.AutoSize = true;
			this.groupBoxRecParam.Controls.Add(this.numericUpDownKeySize);
			this.groupBoxRecParam.Controls.Add(this.buttonOpenDoremi);
			this.groupBoxRecParam.Controls.Add(this.label12);
			this.groupBoxRecParam.Controls.Add(this.numericUpDownThreads);
			this.groupBoxRecParam.Controls.Add(this.buttonOpenVoiceFile);
			this.groupBoxRecParam.Controls.Add(this.textBoxVoiceFile);
			this.groupBoxRecParam.Controls.Add(this.checkBoxUsingWavFile);
			this.groupBoxRecParam.Controls.Add(this.label11);
			this.groupBoxRecParam.Controls.Add(this.label6);
			this.groupBoxRecParam.Controls.Add(this.label7);
			this.groupBoxRecParam.Controls.Add(this.label8);
			this.groupBoxRecParam.Controls.Add(this.label9);
			this.groupBoxRecParam.Controls.Add(this.label10);
			this.groupBoxRecParam.Controls.Add(this.buttonReCalc);
			this.groupBoxRecParam.Controls.Add(this.comboBoxCalcSamplings);
			this.groupBoxRecParam.Controls.Add(this.textBoxCalcTimeSpan);
			this.groupBoxRecParam.Controls.Add(this.numericUpDownCalcFLow);
			this.groupBoxRecParam.Controls.Add(this.numericUpDownCalcFHigh);
			this.groupBoxRecParam.Controls.Add(this.textBoxCalcThreshhold);
			this.groupBoxRecParam.Controls.Add(this.numericUpDownKeyRange);
			this.groupBoxRecParam.Controls.Add(this.numericUpDownCalcPeaks);
			this.groupBoxRecParam.Controls.Add(this.label14);
			this.groupBoxRecParam.Location = new System.Drawing.Point(12, 259);
			this.groupBoxRecParam.Name = "groupBoxRecParam";
			this.groupBoxRecParam.Size = new System.Drawing.Size(330, 264);
			this.groupBoxRecParam.TabIndex = 24;
			this.groupBoxRecParam.TabStop = false;
			this.groupBoxRecParam.Text = "採点詳細設定";
			// 
			// numericUpDownKeySize
			// 
			this.numericUpDownKeySize.Location = new System.Drawing.Point(97, 220);
			this.numericUpDownKeySize.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.numericUpDownKeySize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownKeySize.Name = "numericUpDownKeySize";
			this.numericUpDownKeySize.Size = new System.Drawing.Size(48, 22);
			this.numericUpDownKeySize.TabIndex = 43;
			this.numericUpDownKeySize.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// buttonOpenDoremi
			// 
			this.buttonOpenDoremi.AutoSize = true;
			this.buttonOpenDoremi.Enabled = false;
			this.buttonOpenDoremi.Location = new System.Drawing.Point(234, 216);
			this.buttonOpenDoremi.Name = "buttonOpenDoremi";
			this.buttonOpenDoremi.Size = new System.Drawing.Size(90, 27);
			this.buttonOpenDoremi.TabIndex = 42;
			this.buttonOpenDoremi.Text = "ドレミ♪";
			this.toolTipMain.SetToolTip(this.buttonOpenDoremi, "採点内容の詳細を表示します");
			this.buttonOpenDoremi.UseVisualStyleBackColor = true;
			this.buttonOpenDoremi.Click += new System.EventHandler(this.buttonOpenDoremi_Click);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(231, 119);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 15);
			this.label12.TabIndex = 40;
			this.label12.Text = "スレッド数";
			// 
			// numericUpDownThreads
			// 
			this.numericUpDownThreads.Location = new System.Drawing.Point(234, 137);
			this.numericUpDownThreads.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
			this.numericUpDownThreads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownThreads.Name = "numericUpDownThreads";
			this.numericUpDownThreads.Size = new System.Drawing.Size(90, 22);
			this.numericUpDownThreads.TabIndex = 39;
			this.numericUpDownThreads.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// buttonOpenVoiceFile
			// 
			this.buttonOpenVoiceFile.AutoSize = true;
			this.buttonOpenVoiceFile.Enabled = false;
			this.buttonOpenVoiceFile.Location = new System.Drawing.Point(298, 51);
			this.buttonOpenVoiceFile.Name = "buttonOpenVoiceFile";
			this.buttonOpenVoiceFile.Size = new System.Drawing.Size(26, 25);
			this.buttonOpenVoiceFile.TabIndex = 38;
			this.buttonOpenVoiceFile.Text = "...";
			this.toolTipMain.SetToolTip(this.buttonOpenVoiceFile, "採点するファイルを指定します");
			this.buttonOpenVoiceFile.UseVisualStyleBackColor = true;
			this.buttonOpenVoiceFile.Click += new System.EventHandler(this.buttonOpenVoiceFile_Click);
			// 
			// textBoxVoiceFile
			// 
			this.textBoxVoiceFile.Location = new System.Drawing.Point(6, 53);
			this.textBoxVoiceFile.Name = "textBoxVoiceFile";
			this.textBoxVoiceFile.ReadOnly = true;
			this.textBoxVoiceFile.Size = new System.Drawing.Size(286, 22);
			this.textBoxVoiceFile.TabIndex = 37;
			// 
			// checkBoxUsingWavFile
			// 
			this.checkBoxUsingWavFile.AutoSize = true;
			this.checkBoxUsingWavFile.Location = new System.Drawing.Point(6, 28);
			this.checkBoxUsingWavFile.Name = "checkBoxUsingWavFile";
			this.checkBoxUsingWavFile.Size = new System.Drawing.Size(180, 19);
			this.checkBoxUsingWavFile.TabIndex = 36;
			this.checkBoxUsingWavFile.Text = "録音せずにファイルを指定";
			this.toolTipMain.SetToolTip(this.checkBoxUsingWavFile, "指定したファイルを採点します");
			this.checkBoxUsingWavFile.UseVisualStyleBackColor = true;
			this.checkBoxUsingWavFile.CheckedChanged += new System.EventHandler(this.checkBoxUsingWavFile_CheckedChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 223);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(65, 15);
			this.label11.TabIndex = 35;
			this.label11.Text = "キーレンジ";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 195);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(85, 15);
			this.label6.TabIndex = 34;
			this.label6.Text = "最大ピーク数";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 168);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(67, 15);
			this.label7.TabIndex = 33;
			this.label7.Text = "許容誤差";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 139);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(82, 15);
			this.label8.TabIndex = 32;
			this.label8.Text = "最高周波数";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 111);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(82, 15);
			this.label9.TabIndex = 31;
			this.label9.Text = "最低周波数";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 84);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 15);
			this.label10.TabIndex = 30;
			this.label10.Text = "サンプリング数";
			// 
			// buttonReCalc
			// 
			this.buttonReCalc.AutoSize = true;
			this.buttonReCalc.Location = new System.Drawing.Point(234, 183);
			this.buttonReCalc.Name = "buttonReCalc";
			this.buttonReCalc.Size = new System.Drawing.Size(90, 27);
			this.buttonReCalc.TabIndex = 23;
			this.buttonReCalc.Text = "再採点";
			this.toolTipMain.SetToolTip(this.buttonReCalc, "設定値で採点し直します");
			this.buttonReCalc.UseVisualStyleBackColor = true;
			this.buttonReCalc.Click += new System.EventHandler(this.buttonReCalc_Click);
			// 
			// comboBoxCalcSamplings
			// 
			this.comboBoxCalcSamplings.FormattingEnabled = true;
			this.comboBoxCalcSamplings.Items.AddRange(new object[] {
            "128",
            "256",
            "512",
            "1024",
            "2048",
            "4096",
            "8192",
            "16384",
            "32768",
            "65536",
            "131072"});
			this.comboBoxCalcSamplings.Location = new System.Drawing.Point(97, 80);
			this.comboBoxCalcSamplings.Name = "comboBoxCalcSamplings";
			this.comboBoxCalcSamplings.Size = new System.Drawing.Size(121, 23);
			this.comboBoxCalcSamplings.TabIndex = 3;
			this.comboBoxCalcSamplings.Text = "16384";
			this.comboBoxCalcSamplings.SelectedIndexChanged += new System.EventHandler(this.comboBoxCalcSamplings_SelectedIndexChanged);
			// 
			// textBoxCalcTimeSpan
			// 
			this.textBoxCalcTimeSpan.Location = new System.Drawing.Point(224, 81);
			this.textBoxCalcTimeSpan.Name = "textBoxCalcTimeSpan";
			this.textBoxCalcTimeSpan.ReadOnly = true;
			this.textBoxCalcTimeSpan.Size = new System.Drawing.Size(100, 22);
			this.textBoxCalcTimeSpan.TabIndex = 4;
			// 
			// numericUpDownCalcFLow
			// 
			this.numericUpDownCalcFLow.Location = new System.Drawing.Point(97, 109);
			this.numericUpDownCalcFLow.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numericUpDownCalcFLow.Name = "numericUpDownCalcFLow";
			this.numericUpDownCalcFLow.Size = new System.Drawing.Size(120, 22);
			this.numericUpDownCalcFLow.TabIndex = 5;
			this.numericUpDownCalcFLow.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
			// 
			// numericUpDownCalcFHigh
			// 
			this.numericUpDownCalcFHigh.Location = new System.Drawing.Point(97, 137);
			this.numericUpDownCalcFHigh.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
			this.numericUpDownCalcFHigh.Name = "numericUpDownCalcFHigh";
			this.numericUpDownCalcFHigh.Size = new System.Drawing.Size(120, 22);
			this.numericUpDownCalcFHigh.TabIndex = 6;
			this.numericUpDownCalcFHigh.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
			// 
			// textBoxCalcThreshhold
			// 
			this.textBoxCalcThreshhold.Location = new System.Drawing.Point(97, 165);
			this.textBoxCalcThreshhold.Name = "textBoxCalcThreshhold";
			this.textBoxCalcThreshhold.Size = new System.Drawing.Size(99, 22);
			this.textBoxCalcThreshhold.TabIndex = 7;
			this.textBoxCalcThreshhold.Text = "0.1";
			// 
			// numericUpDownCalcPeaks
			// 
			this.numericUpDownCalcPeaks.Location = new System.Drawing.Point(97, 193);
			this.numericUpDownCalcPeaks.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numericUpDownCalcPeaks.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownCalcPeaks.Name = "numericUpDownCalcPeaks";
			this.numericUpDownCalcPeaks.Size = new System.Drawing.Size(119, 22);
			this.numericUpDownCalcPeaks.TabIndex = 8;
			this.numericUpDownCalcPeaks.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(151, 223);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(22, 15);
			this.label14.TabIndex = 44;
			this.label14.Text = "×";
			// 
			// panelControl
			// 
			this.panelControl.AutoSize = true;
			this.panelControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelControl.Controls.Add(this.trackBarVolume);
			this.panelControl.Controls.Add(this.buttonStop);
			this.panelControl.Controls.Add(this.buttonRec);
			this.panelControl.Controls.Add(this.buttonPlay);
			this.panelControl.Controls.Add(this.buttonPause);
			this.panelControl.Location = new System.Drawing.Point(87, 3);
			this.panelControl.Name = "panelControl";
			this.panelControl.Size = new System.Drawing.Size(254, 55);
			this.panelControl.TabIndex = 25;
			// 
			// saveFileDialogVoice
			// 
			this.saveFileDialogVoice.DefaultExt = "wav";
			this.saveFileDialogVoice.Filter = "Wave (*.wav)|*.wav|すべてのファイル(*.*)|*.*";
			this.saveFileDialogVoice.Title = "Wave ファイルを保存する";
			// 
			// labelScore
			// 
			this.labelScore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelScore.AutoSize = true;
			this.labelScore.BackColor = System.Drawing.Color.Transparent;
			this.labelScore.Font = new System.Drawing.Font("Impact", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelScore.Location = new System.Drawing.Point(3, 6);
			this.labelScore.Name = "labelScore";
			this.labelScore.Size = new System.Drawing.Size(80, 48);
			this.labelScore.TabIndex = 26;
			this.labelScore.Text = "100";
			this.labelScore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTipMain.SetToolTip(this.labelScore, "スコア");
			this.labelScore.SizeChanged += new System.EventHandler(this.labelScore_SizeChanged);
			// 
			// buttonLyricOpen
			// 
			this.buttonLyricOpen.AutoSize = true;
			this.buttonLyricOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLyricOpen.Location = new System.Drawing.Point(356, 34);
			this.buttonLyricOpen.Name = "buttonLyricOpen";
			this.buttonLyricOpen.Size = new System.Drawing.Size(137, 27);
			this.buttonLyricOpen.TabIndex = 27;
			this.buttonLyricOpen.Text = "歌詞";
			this.toolTipMain.SetToolTip(this.buttonLyricOpen, "歌詞表示");
			this.buttonLyricOpen.UseVisualStyleBackColor = true;
			this.buttonLyricOpen.Click += new System.EventHandler(this.buttonLyricOpen_Click);
			// 
			// groupBoxLyric
			// 
			this.groupBoxLyric.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxLyric.Controls.Add(this.checkBoxAutoScroll);
			this.groupBoxLyric.Controls.Add(this.buttonApplyLyricLink);
			this.groupBoxLyric.Controls.Add(this.checkBoxAutoLink);
			this.groupBoxLyric.Controls.Add(this.richTextBoxLyric);
			this.groupBoxLyric.Controls.Add(this.label13);
			this.groupBoxLyric.Controls.Add(this.buttonOpenLyricFile);
			this.groupBoxLyric.Controls.Add(this.textBoxLyricFile);
			this.groupBoxLyric.Location = new System.Drawing.Point(348, 40);
			this.groupBoxLyric.MinimumSize = new System.Drawing.Size(400, 0);
			this.groupBoxLyric.Name = "groupBoxLyric";
			this.groupBoxLyric.Size = new System.Drawing.Size(444, 550);
			this.groupBoxLyric.TabIndex = 28;
			this.groupBoxLyric.TabStop = false;
			// 
			// checkBoxAutoScroll
			// 
			this.checkBoxAutoScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxAutoScroll.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxAutoScroll.Location = new System.Drawing.Point(397, 22);
			this.checkBoxAutoScroll.Name = "checkBoxAutoScroll";
			this.checkBoxAutoScroll.Size = new System.Drawing.Size(41, 24);
			this.checkBoxAutoScroll.TabIndex = 45;
			this.checkBoxAutoScroll.Text = " ↓";
			this.toolTipMain.SetToolTip(this.checkBoxAutoScroll, "楽曲再生に合わせて自動スクロールします");
			this.checkBoxAutoScroll.UseVisualStyleBackColor = true;
			// 
			// buttonApplyLyricLink
			// 
			this.buttonApplyLyricLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonApplyLyricLink.AutoSize = true;
			this.buttonApplyLyricLink.Location = new System.Drawing.Point(397, 51);
			this.buttonApplyLyricLink.Name = "buttonApplyLyricLink";
			this.buttonApplyLyricLink.Size = new System.Drawing.Size(41, 25);
			this.buttonApplyLyricLink.TabIndex = 44;
			this.buttonApplyLyricLink.Text = "<>";
			this.toolTipMain.SetToolTip(this.buttonApplyLyricLink, "楽曲と歌詞ファイルをリンクします");
			this.buttonApplyLyricLink.UseVisualStyleBackColor = true;
			this.buttonApplyLyricLink.Click += new System.EventHandler(this.buttonApplyLyricLink_Click);
			// 
			// checkBoxAutoLink
			// 
			this.checkBoxAutoLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxAutoLink.AutoSize = true;
			this.checkBoxAutoLink.Checked = true;
			this.checkBoxAutoLink.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutoLink.Location = new System.Drawing.Point(146, 27);
			this.checkBoxAutoLink.Name = "checkBoxAutoLink";
			this.checkBoxAutoLink.Size = new System.Drawing.Size(241, 19);
			this.checkBoxAutoLink.TabIndex = 43;
			this.checkBoxAutoLink.Text = "再生および採点時にリンク自動更新";
			this.toolTipMain.SetToolTip(this.checkBoxAutoLink, "楽曲と歌詞ファイルのリンクを自動更新します");
			this.checkBoxAutoLink.UseVisualStyleBackColor = true;
			// 
			// richTextBoxLyric
			// 
			this.richTextBoxLyric.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBoxLyric.DetectUrls = false;
			this.richTextBoxLyric.Location = new System.Drawing.Point(6, 81);
			this.richTextBoxLyric.Name = "richTextBoxLyric";
			this.richTextBoxLyric.Size = new System.Drawing.Size(432, 448);
			this.richTextBoxLyric.TabIndex = 42;
			this.richTextBoxLyric.Text = "";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(6, 35);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(79, 15);
			this.label13.TabIndex = 41;
			this.label13.Text = "歌詞ファイル";
			// 
			// buttonOpenLyricFile
			// 
			this.buttonOpenLyricFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOpenLyricFile.AutoSize = true;
			this.buttonOpenLyricFile.Location = new System.Drawing.Point(365, 51);
			this.buttonOpenLyricFile.Name = "buttonOpenLyricFile";
			this.buttonOpenLyricFile.Size = new System.Drawing.Size(26, 25);
			this.buttonOpenLyricFile.TabIndex = 40;
			this.buttonOpenLyricFile.Text = "...";
			this.toolTipMain.SetToolTip(this.buttonOpenLyricFile, "歌詞ファイルを指定します");
			this.buttonOpenLyricFile.UseVisualStyleBackColor = true;
			this.buttonOpenLyricFile.Click += new System.EventHandler(this.buttonOpenLyricFile_Click);
			// 
			// textBoxLyricFile
			// 
			this.textBoxLyricFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLyricFile.Location = new System.Drawing.Point(6, 53);
			this.textBoxLyricFile.Name = "textBoxLyricFile";
			this.textBoxLyricFile.ReadOnly = true;
			this.textBoxLyricFile.Size = new System.Drawing.Size(353, 22);
			this.textBoxLyricFile.TabIndex = 39;
			this.textBoxLyricFile.TextChanged += new System.EventHandler(this.textBoxLyricFile_TextChanged);
			this.textBoxLyricFile.SizeChanged += new System.EventHandler(this.textBoxLyricFile_SizeChanged);
			// 
			// openFileDialogLyric
			// 
			this.openFileDialogLyric.DefaultExt = "txt";
			this.openFileDialogLyric.Filter = "Text (*.txt)|*.txt|すべてのファイル(*.*)|*.*";
			this.openFileDialogLyric.Title = "Text ファイルを開く";
			// 
			// panelScoreCtrl
			// 
			this.panelScoreCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panelScoreCtrl.AutoSize = true;
			this.panelScoreCtrl.BackColor = System.Drawing.Color.Transparent;
			this.panelScoreCtrl.Controls.Add(this.labelKey);
			this.panelScoreCtrl.Controls.Add(this.labelScore);
			this.panelScoreCtrl.Controls.Add(this.panelControl);
			this.panelScoreCtrl.Location = new System.Drawing.Point(0, 529);
			this.panelScoreCtrl.Name = "panelScoreCtrl";
			this.panelScoreCtrl.Size = new System.Drawing.Size(346, 61);
			this.panelScoreCtrl.TabIndex = 29;
			// 
			// labelKey
			// 
			this.labelKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelKey.AutoSize = true;
			this.labelKey.BackColor = System.Drawing.Color.Transparent;
			this.labelKey.Font = new System.Drawing.Font("Impact", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelKey.ForeColor = System.Drawing.Color.Red;
			this.labelKey.Location = new System.Drawing.Point(59, 29);
			this.labelKey.Name = "labelKey";
			this.labelKey.Size = new System.Drawing.Size(24, 25);
			this.labelKey.TabIndex = 27;
			this.labelKey.Text = "0";
			this.labelKey.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTipMain.SetToolTip(this.labelKey, "キー");
			this.labelKey.SizeChanged += new System.EventHandler(this.labelKey_SizeChanged);
			// 
			// saveFileDialogLyric
			// 
			this.saveFileDialogLyric.DefaultExt = "txt";
			this.saveFileDialogLyric.Filter = "Text (*.txt)|*.txt|すべてのファイル(*.*)|*.*";
			this.saveFileDialogLyric.Title = "Text ファイルを保存する";
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(802, 656);
			this.Controls.Add(this.buttonLyricOpen);
			this.Controls.Add(this.buttonRecParamOpen);
			this.Controls.Add(this.groupBoxRecParam);
			this.Controls.Add(this.buttonOpenParamOpen);
			this.Controls.Add(this.groupBoxOpenParam);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.menuStripMain);
			this.Controls.Add(this.trackBarTime);
			this.Controls.Add(this.groupBoxLyric);
			this.Controls.Add(this.panelScoreCtrl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "FormMain";
			this.Text = "T.E.A.R.（仮）β";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeaks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeyRange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTime)).EndInit();
			this.groupBoxOpenParam.ResumeLayout(false);
			this.groupBoxOpenParam.PerformLayout();
			this.panelExtraction.ResumeLayout(false);
			this.panelExtraction.PerformLayout();
			this.groupBoxRecParam.ResumeLayout(false);
			this.groupBoxRecParam.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeySize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreads)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalcFLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalcFHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalcPeaks)).EndInit();
			this.panelControl.ResumeLayout(false);
			this.groupBoxLyric.ResumeLayout(false);
			this.groupBoxLyric.PerformLayout();
			this.panelScoreCtrl.ResumeLayout(false);
			this.panelScoreCtrl.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// MCI コマンド送信
		/// </summary>
		/// <param name="lpszCommand">コマンド文字列</param>
		/// <param name="lpszReturnString">返り値を格納するバッファ</param>
		/// <param name="cchReturn">返り値の文字列長</param>
		/// <param name="hwndCallback">コールバック先のウィンドウ</param>
		/// <returns></returns>
		[DllImport("winmm.dll")]
		private static extern int mciSendString(
								   string lpszCommand, //コマンドが格納された文字列のアドレス
								   StringBuilder lpszReturnString, //アドレスに返り値を格納する
								   int cchReturn, //返り値の文字列長
								   IntPtr hwndCallback
				   );

		/// <summary>
		/// ボリューム取得
		/// </summary>
		/// <param name="hwo">デバイスハンドル</param>
		/// <param name="volume">音量</param>
		/// <returns></returns>
		[DllImport("winmm.dll")]
		private static extern int waveOutGetVolume(IntPtr hwo, out uint volume);

		/// <summary>
		/// ボリューム設定
		/// </summary>
		/// <param name="hwo">デバイス ハンドル</param>
		/// <param name="volume">音量</param>
		/// <returns></returns>
		[DllImport("winmm.dll")]
		private static extern int waveOutSetVolume(IntPtr hwo, uint volume);

		/// <summary>
		/// スクロールバーの指定されたスクロールボックスの位置を取得
		/// </summary>
		/// <param name="hWnd">スクロールバーを含んでいるウィンドウのハンドル</param>
		/// <param name="kind">スクロールバーの種類</param>
		/// <returns></returns>
		[DllImport("USER32.DLL", CharSet = CharSet.Auto)]
		private static extern int GetScrollPos(
								  IntPtr hWnd,
								  ScrollBarKind kind
						  );

		/// <summary>
		/// スクロールバーが取る可能性のある最大と最小の値を取得する
		/// </summary>
		/// <param name="hWnd"></param>
		/// <param name="kind"></param>
		/// <param name="iMinimum"></param>
		/// <param name="iMaximum"></param>
		/// <returns></returns>
		[DllImport("USER32.DLL", CharSet = CharSet.Auto)]
		private static extern bool GetScrollRange(
									  IntPtr hWnd,
									  ScrollBarKind kind,
									  out Int32 iMinimum,
									  out Int32 iMaximum
							  );

		/// <summary>
		/// Windows メッセージ送信
		/// </summary>
		/// <param name="hWnd"></param>
		/// <param name="wMsg"></param>
		/// <param name="wParam"></param>
		/// <param name="lParam"></param>
		/// <returns></returns>
		[DllImport("USER32.DLL", EntryPoint = "SendMessageA")]
		private static extern int SendMessage(
							  IntPtr hWnd,
							  int wMsg,
							  int wParam,
							  IntPtr lParam
					  );

	}

}
