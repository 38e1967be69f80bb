/*
 * Runs the main window end to end: opening waves (including ones with an extra chunk or a non-PCM
 * format), rescoring with a chosen take, saving the take and lyrics, pruning decoded waves by size
 * or count at start-up, laying out the panels, and writing the link lists on exit. The link lists
 * live under Dir/config/zaltero as Shift_JIS lines of "Dir\name,path"; Links writes them before
 * Start, and each test reads back what the window wrote or kept.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Zaltero.Tests
{
    public class MainWindowTests : Ui
    {
        /// <summary>
        /// Code page 932 is Shift_JIS, the encoding these tests use for the lyric and link files.
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding(932);

        private string Config(string name)
        {
            return Path.Combine(Dir, "config", "zaltero", name);
        }

        private int Score()
        {
            string score = Get<Label>("labelScore").Text;
            // An empty score label counts as 0, so comparisons still work before any scoring.
            return score == string.Empty ? 0 : int.Parse(score);
        }

        [Fact]
        public void OpeningWavesShowsLengthRateAndTitleAndReopensWithOtherSettings()
        {
            Start();
            OpenSong(Wave("song.wav", Song(2)));
            Assert.Equal("00:02.0", Get<ToolStripStatusLabel>("toolStripStatusLabelLength").Text);
            Assert.Equal("44100 Hz", Get<ToolStripStatusLabel>("toolStripStatusLabelSamplings").Text);
            Assert.Equal("song - Zaltero", Main.Text);
            // A 2 s song gives a slider of 20, one tick per tenth of a second.
            Assert.Equal(20, Get<TrackBar>("trackBarTime").Maximum);
            Assert.True(Get<GroupBox>("groupBoxOpenParam").Enabled);
            // The peak-count limit follows the sampling count: 16 here, 8 once 4096 is chosen
            // below.
            Assert.Equal(16, Get<NumericUpDown>("numericUpDownCalcPeaks").Maximum);

            // 再読み込み with ボーカル音抽出 and another sampling count.
            Click("buttonOpenParamOpen");
            Get<CheckBox>("checkBoxExtraction").Checked = true;
            Get<ComboBox>("comboBoxSamplings").Text = "4096";
            Click("buttonReOpen");
            // 4096 / 44100 ≈ 0.0929 s per block, written in "E" format as 9.287982E-002 in the
            // current culture on both sides.
            Assert.Equal((4096.0 / 44100).ToString("E"), Get<TextBox>("textBoxTimeSpan").Text);
            Assert.Equal(8, Get<NumericUpDown>("numericUpDownCalcPeaks").Maximum);
            ToolStripProgressBar bar = Get<ToolStripProgressBar>("toolStripProgressBarMain");
            // A full progress bar shows that the re-open ran to the end.
            Assert.Equal(bar.Maximum, bar.Value);

            OpenSong(Wave("mono.wav", new[] { Melody(1.5) }, 8));
            Assert.Equal("00:01.5", Get<ToolStripStatusLabel>("toolStripStatusLabelLength").Text);
            Assert.Equal("mono - Zaltero", Main.Text);
            // Unlike song.wav, this wave leaves the open-parameter group disabled.
            Assert.False(Get<GroupBox>("groupBoxOpenParam").Enabled);

            // A chunk before the samples is skipped whole, size field included.
            string listed = Wave("listed.wav", new[] { Melody(1) });
            byte[] wave = File.ReadAllBytes(listed);
            // Byte 36 follows the 12-byte RIFF header and the 24-byte fmt chunk. The inserted 12
            // bytes are "LIST", a little-endian size of 4, and "INFO". A length still shown as 1.0
            // s means none of them were read as samples.
            File.WriteAllBytes(listed, wave.Take(36).Concat(Encoding.ASCII.GetBytes("LIST\u0004\0\0\0INFO")).Concat(wave.Skip(36)).ToArray());
            OpenSong(listed);
            Assert.Equal("00:01.0", Get<ToolStripStatusLabel>("toolStripStatusLabelLength").Text);
            Assert.Equal("listed - Zaltero", Main.Text);

            // A format other than linear PCM (here 3, float) is not opened.
            string floating = Wave("float.wav", new[] { Melody(1) });
            wave = File.ReadAllBytes(floating);
            // Offset 20 is the fmt chunk's format code: 1 is linear PCM and 3 is IEEE float.
            wave[20] = 3;
            File.WriteAllBytes(floating, wave);
            OpenSong(floating);
            // The title still naming listed shows that the float wave was refused.
            Assert.Equal("listed - Zaltero", Main.Text);
        }

        [Fact]
        public void RescoringAChosenWaveScoresTheVocalHighAFifthLowAndFindsTheKey()
        {
            Start();
            Click("buttonRecParamOpen");
            Get<CheckBox>("checkBoxUsingWavFile").Checked = true;
            TextBox voice = Get<TextBox>("textBoxVoiceFile");
            NumericUpDown threads = Get<NumericUpDown>("numericUpDownThreads");

            // Before a song is open there is nothing to score against.
            voice.Text = Wave("voice.wav", new[] { Melody(3) });
            string shown = Get<Label>("labelScore").Text;
            Click("buttonReCalc");
            // An unchanged label means nothing was scored.
            Assert.Equal(shown, Get<Label>("labelScore").Text);

            OpenSong(Wave("song.wav", Song(3)));
            threads.Value = 1;
            Click("buttonReCalc");
            int one = Score();
            Assert.True(one >= 90);
            threads.Value = 2;
            Click("buttonReCalc");
            // One thread and two threads must give the same score.
            Assert.Equal(one, Score());

            voice.Text = Wave("fifth.wav", new[] { Melody(3, 1.5) });
            Click("buttonReCalc");
            Assert.True(Score() < 30);

            // Sung 6 Hz sharp, with a tolerance of 1 %: the best key moves it down by 2 × 3 Hz.
            Get<TextBox>("textBoxCalcThreshhold").Text = "0.01";
            voice.Text = Wave("sharp.wav", new[] { Melody(3, 1, 0, 6) });
            Click("buttonReCalc");
            Assert.Equal("2", Get<Label>("labelKey").Text);
        }

        [Fact]
        public void SavingTheTakeIsOfferedOnlyWhenThereIsOneAndCopiesIt()
        {
            Settings["DirectoryVoice"] = Dir;
            Start();
            ToolStripMenuItem file = Get<ToolStripMenuItem>("menuItemFile");
            ToolStripMenuItem save = Get<ToolStripMenuItem>("menuItemSaveVoice");
            // The save item's Enabled state is checked after clicking File, so File is clicked
            // again once the take exists.
            file.PerformClick();
            Assert.False(save.Enabled);

            string take = Wave("temp.wav", new[] { Melody(1) });
            file.PerformClick();
            Assert.True(save.Enabled);
            string copy = Path.Combine(Dir, "take.wav");
            // FileAnswers supplies the path the save dialog returns.
            FileAnswers.Enqueue(copy);
            save.PerformClick();
            Assert.Equal(File.ReadAllBytes(take), File.ReadAllBytes(copy));

            // A later take saved over it, with the overwrite confirmed.
            take = Wave("temp.wav", new[] { Melody(2) });
            Pump(200);
            FileAnswers.Enqueue(copy);
            // The OK queued in Answers confirms overwriting the earlier copy.
            Answers.Enqueue(DialogResult.OK);
            save.PerformClick();
            Assert.Equal(File.ReadAllBytes(take), File.ReadAllBytes(copy));
        }

        [Fact]
        public void LyricsAreShownLinkedBroughtBackAfterARestartAndSaved()
        {
            string lyric = Path.Combine(Dir, "lyric.txt");
            // The lyric is written in Shift_JIS with CRLF line endings.
            File.WriteAllText(lyric, "夜の歌\r\n一番", ShiftJis);
            string song = Wave("song.wav", Song(1));
            Start();
            OpenSong(song);
            Get<ToolStripMenuItem>("menuItemLyric").Checked = true;
            Get<CheckBox>("checkBoxAutoLink").Checked = false;
            Get<TextBox>("textBoxLyricFile").Text = lyric;
            Assert.Contains("一番", Get<RichTextBox>("richTextBoxLyric").Text);
            // Auto-link is off, so the link is made only by this button; closing the window then
            // keeps it for the restart.
            Click("buttonApplyLyricLink");
            Main.Close();

            Start();
            OpenSong(song);
            Assert.Equal(lyric, Get<TextBox>("textBoxLyricFile").Text);
            Assert.Contains("一番", Get<RichTextBox>("richTextBoxLyric").Text);

            Get<RichTextBox>("richTextBoxLyric").Text = "夜の歌\n二番";
            string saved = Path.Combine(Dir, "saved.txt");
            FileAnswers.Enqueue(saved);
            Get<ToolStripMenuItem>("menuItemSaveLyric").PerformClick();
            // The saved text keeps the box's "\n" line ends, and the lyric box then points at the
            // new file.
            Assert.Equal("夜の歌\n二番", File.ReadAllText(saved, ShiftJis));
            Assert.Equal(saved, Get<TextBox>("textBoxLyricFile").Text);
        }

        /// <summary>
        /// A decoded WAV of size MB, last written and accessed the given days ago.
        /// </summary>
        private string Decoded(string name, int mb, int written, int accessed)
        {
            string path = Path.Combine(Dir, name + ".wav");
            // The file is only sized to mb × 1048576 bytes; what the tests vary is its size and
            // its times.
            using (FileStream f = File.Create(path)) f.SetLength(mb * 1048576L);
            File.SetLastWriteTime(path, DateTime.Now.AddDays(-written));
            File.SetLastAccessTime(path, DateTime.Now.AddDays(-accessed));
            return path;
        }

        private void Links(params string[] waves)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Config("waves.txt")));
            // Each line is the wave's directory and name without extension, a comma, and the
            // wave's full path; Mp3Tests reads _waves by the same key.
            File.WriteAllLines(Config("waves.txt"), waves.Select(w => Dir + "\\" + Path.GetFileNameWithoutExtension(w) + "," + w), ShiftJis);
        }

        [Fact]
        public void OverTheSizeLimitTheLeastRecentlyAccessedAreOfferedForDeletion()
        {
            Settings["DecodingSizeControl"] = true;
            Settings["DecodingDelSize"] = 10;
            // Three 6 MB waves total 18 MB, over the limit of 10. They were last accessed 3, 2 and
            // 1 days ago, so a is offered first, then b.
            string a = Decoded("a", 6, 1, 3), b = Decoded("b", 6, 3, 2), c = Decoded("c", 6, 2, 1);
            Links(a, b, c);
            Answers.Enqueue(DialogResult.Yes);
            Answers.Enqueue(DialogResult.No);

            Start();
            // a is deleted after Yes. b is kept after No, yet only c stays linked.
            Assert.Equal(new[] { "削除確認", "削除確認" }, Asked.ToArray());
            Assert.False(File.Exists(a));
            Assert.True(File.Exists(b));
            Assert.Equal(new object[] { c }, Get<Hashtable>("_waves").Values.Cast<object>().ToArray());
        }

        [Fact]
        public void OverTheCountLimitTheOldestCreatedIsOfferedAndMissingLinksAreDropped()
        {
            Settings["DecodingNFilesControl"] = true;
            Settings["DecodingDelNFiles"] = 1;
            Settings["DecodingDelRule"] = 1;
            Settings["DecodingDelNotFound"] = true;
            // Over a count of 1, b, written 3 days ago against a's 1 day, is the one offered.
            string a = Decoded("a", 1, 1, 3), b = Decoded("b", 1, 3, 1);
            Links(a, b, Path.Combine(Dir, "missing.wav"));
            Answers.Enqueue(DialogResult.Yes);

            Start();
            // The missing wave's link is dropped without a question, so only one 削除確認 is asked.
            Assert.Equal(new[] { "削除確認" }, Asked.ToArray());
            Assert.False(File.Exists(b));
            Assert.Equal(new object[] { a }, Get<Hashtable>("_waves").Values.Cast<object>().ToArray());
        }

        /// <summary>
        /// Each panel's button stands on its group box as the group's heading.
        /// </summary>
        private static bool Headed(Control button, Control group)
        {
            return new[] { "buttonOpenParamOpen groupBoxOpenParam", "buttonRecParamOpen groupBoxRecParam", "buttonLyricOpen groupBoxLyric" }.Contains(button.Name + " " + group.Name);
        }

        [Fact]
        public void ViewMenuAndPanelButtonsLayTheWindowOutWithoutOverlap()
        {
            Start();
            string[] items = { "menuItemOpenParam", "menuItemCalcParam", "menuItemLyric" };
            // Bit i of shown checks item i, so 0 to 7 covers every combination; for example, 5
            // (binary 101) shows the open-parameter and lyric panels.
            for (int shown = 0; shown < 8; shown++)
            {
                for (int i = 0; i < 3; i++) Get<ToolStripMenuItem>(items[i]).Checked = (shown & 1 << i) != 0;
                // buttonOpenParamOpen appears twice, so that panel is toggled and then toggled
                // back, with the layout checked after each click.
                foreach (string button in new[] { "buttonOpenParamOpen", "buttonRecParamOpen", "buttonOpenParamOpen" })
                {
                    if (Get<Button>(button).Visible) Click(button);
                    // Menu and status strips are left out of the overlap check.
                    Control[] parts = Main.Controls.Cast<Control>().Where(c => c.Visible && !(c is MenuStrip) && !(c is StatusStrip)).ToArray();
                    foreach (Control p in parts)
                    {
                        Assert.True(Main.ClientRectangle.Contains(p.Bounds), p.Name + " outside, view " + shown);
                        // A panel's button may overlap its own group box, which it heads.
                        foreach (Control q in parts.Where(q => q != p && !Headed(p, q) && !Headed(q, p)))
                        {
                            Assert.False(p.Bounds.IntersectsWith(q.Bounds), p.Name + " overlaps " + q.Name + ", view " + shown);
                        }
                    }
                }
            }
        }

        [Fact]
        public void ExitWritesTheLinksAndDeletesTheTake()
        {
            string song = Wave("song.wav", Song(1));
            Links(song);
            string take = Wave("temp.wav", new[] { Melody(1) });
            Start();
            OpenSong(song);
            Get<TextBox>("textBoxLyricFile").Text = "lyric.txt";
            // Exiting during playback must still delete the take.
            Click("buttonPlay");

            Get<ToolStripMenuItem>("menuItemExit").PerformClick();
            Assert.False(File.Exists(take));
            // The lyric link is written with the same name key as the wave links.
            Assert.Equal(new[] { Dir + "\\song,lyric.txt" }, File.ReadAllLines(Config("lyrics.txt"), ShiftJis));
            Assert.Equal(new[] { Dir + "\\song," + song }, File.ReadAllLines(Config("waves.txt"), ShiftJis));
        }
    }
}
