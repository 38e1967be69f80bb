/*
 * Plays, pauses, stops and seeks the song while pumping messages, and checks the time slider,
 * which counts tenths of a second. It also records from a wave named in ZALTERO_MIC and checks the
 * take is saved and scored with the slider back at its start. A last test checks that the lyric
 * box scrolls during playback.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Zaltero.Tests
{
    public class PlayerTests : Ui
    {
        /// <summary>
        /// Bar 1 is the vertical scroll bar (SB_VERT).
        /// </summary>
        [DllImport("libuser32.so")]
        private static extern int GetScrollPos(IntPtr hWnd, int bar);

        [Fact]
        public void PlayPauseStopAndTheEndStops()
        {
            Start();
            OpenSong(Wave("song.wav", Song(2)));
            TrackBar time = Get<TrackBar>("trackBarTime");

            Click("buttonPlay");
            Assert.True(PumpUntil(() => time.Value >= 3, 3000));
            Assert.NotEqual("00:00.0", Get<ToolStripStatusLabel>("toolStripStatusLabelTime").Text);

            Click("buttonPause");
            int held = time.Value;
            Pump(400);
            // While paused, the slider must not move.
            Assert.Equal(held, time.Value);

            Click("buttonPlay");
            Pump(300);
            Assert.True(time.Value > held);
            Click("buttonStop");
            Assert.Equal(0, time.Value);
            Assert.True(Get<Button>("buttonPlay").Enabled);

            // Seeking near the end and playing on: the end stops the player at the start.
            time.Value = 17;
            Call("trackBarTime_Scroll", null, null);
            Click("buttonPlay");
            Assert.True(PumpUntil(() => Get<Button>("buttonPlay").Enabled, 3000));
            Assert.Equal(0, time.Value);

            // A song of 2.06 s, whose end lies past the last slider tick (20): the first tick after
            // the end comes while nothing is pumped.
            OpenSong(Wave("odd.wav", new[] { Melody(2.06) }));
            time.Value = 19;
            Call("trackBarTime_Scroll", null, null);
            Click("buttonPlay");
            // Seeking to 19 leaves about 2.06 − 1.9 = 0.16 s, so the end passes during this 300 ms
            // sleep, while nothing is pumped.
            Thread.Sleep(300);
            Assert.True(PumpUntil(() => Get<Button>("buttonPlay").Enabled, 3000));
            Assert.Equal(0, time.Value);
        }

        [Fact]
        public void RecordingIsSavedScoredAndTheSliderReturnsToItsStart()
        {
            // The microphone sings the song's vocal from half a second on, where recording starts.
            Environment.SetEnvironmentVariable("ZALTERO_MIC", Wave("voice.wav", new[] { Melody(3, 1, 2) }));
            Start();
            OpenSong(Wave("song.wav", Song(4)));
            // Tick 5 is 0.5 s, where recording starts.
            Get<TrackBar>("trackBarTime").Value = 5;

            Click("buttonRec");
            Pump(2500);
            Click("buttonStop");

            // The take is saved as temp.wav in Dir.
            Assert.True(File.Exists(Path.Combine(Dir, "temp.wav")));
            Assert.True(int.Parse(Get<Label>("labelScore").Text) >= 90);
            // Only the parse is checked here: the key label must hold an integer.
            int.Parse(Get<Label>("labelKey").Text);
            // After stopping, the slider goes back to where recording began.
            Assert.Equal(5, Get<TrackBar>("trackBarTime").Value);
            Assert.True(Get<Button>("buttonOpenDoremi").Enabled);
        }

        [Fact]
        public void LyricsScrollWhilePlaying()
        {
            // Sixty Shift_JIS lines are more than the box shows, so it has room to scroll.
            File.WriteAllText(Path.Combine(Dir, "lyric.txt"), string.Join("\r\n", Enumerable.Repeat("歌詞", 60)), System.Text.Encoding.GetEncoding(932));
            Start();
            OpenSong(Wave("song.wav", Song(3)));
            Get<ToolStripMenuItem>("menuItemLyric").Checked = true;
            Get<TextBox>("textBoxLyricFile").Text = Path.Combine(Dir, "lyric.txt");
            Get<CheckBox>("checkBoxAutoScroll").Checked = true;
            IntPtr lyric = Get<RichTextBox>("richTextBoxLyric").Handle;
            int before = GetScrollPos(lyric, 1);

            Click("buttonPlay");
            // The vertical scroll position must rise within 3 s of starting playback.
            Assert.True(PumpUntil(() => GetScrollPos(lyric, 1) > before, 3000));
        }
    }
}
