/*
 * Drives the main window through rescoring with a chosen wave and checks the ドレミ window it opens:
 * the hit count in its title, its cursor during playback, and that closing only hides it. A second
 * test scores a tone with an octave overtone against the same tone without one.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Zaltero.Tests
{
    public class DoremiTests : Ui
    {
        private FormDoremi Rescore(string voice)
        {
            Get<TextBox>("textBoxVoiceFile").Text = voice;
            Click("buttonReCalc");
            Click("buttonOpenDoremi");
            return Get<FormDoremi>("_doremi");
        }

        private static int Hits(FormDoremi doremi)
        {
            // Group 1 is the hits figure of the 一致 hits / voices title that FormDoremi builds; a
            // title without it makes int.Parse throw and the test fail.
            return int.Parse(Regex.Match(doremi.Text, @"一致 (\d+) /").Groups[1].Value);
        }

        [Fact]
        public void DoremiShowsTheHitsFollowsThePlayerAndShowsAgainAfterClosing()
        {
            Start();
            OpenSong(Wave("song.wav", Song(3)));
            Click("buttonRecParamOpen");
            Get<CheckBox>("checkBoxUsingWavFile").Checked = true;

            FormDoremi fifth = Rescore(Wave("fifth.wav", new[] { Melody(3, 1.5) }));
            FormDoremi doremi = Rescore(Wave("voice.wav", new[] { Melody(3) }));
            // Each rescoring hands back a form, and only the latest one stays shown.
            Assert.False(fifth.Visible);
            Assert.True(doremi.Visible);
            // The matching take must hit more than twice as often as the take passed 1.5.
            Assert.True(Hits(doremi) > 2 * Hits(fifth));

            Click("buttonPlay");
            // _frame starts at -1 and only DrawTimeLine changes it, so passing 5 shows the cursor
            // is following the player.
            Assert.True(PumpUntil(() => Get<int>(doremi, "_frame") > 5, 3000));

            doremi.Close();
            Assert.False(doremi.Visible);
            Click("buttonOpenDoremi");
            Assert.True(doremi.Visible);
        }

        /// <summary>
        /// A steady tone on bin 96 of the 16384-sample scoring block (258 Hz), in the same phase at
        /// every hop, with an overtone an octave up of the given strength.
        /// </summary>
        private static short[] Tone(double overtone)
        {
            short[] v = new short[3 * Rate];
            // With the overtone at 0.7 the sum peaks at 8000 × 1.7 = 13600, well inside the short
            // range.
            for (int i = 0; i < v.Length; i++) v[i] = (short)(8000 * (Math.Cos(2 * Math.PI * 96 * i / 16384) + overtone * Math.Cos(2 * Math.PI * 192 * i / 16384)));
            return v;
        }

        [Fact]
        public void AWeakerOvertoneAnOctaveUpIsNoPeakOfItsOwn()
        {
            Start();
            OpenSong(Wave("song.wav", new[] { Tone(0) }));
            Click("buttonRecParamOpen");
            Get<CheckBox>("checkBoxUsingWavFile").Checked = true;

            Match hits = Regex.Match(Rescore(Wave("voice.wav", new[] { Tone(0.7) })).Text, @"一致 (\d+) / (\d+)");
            Assert.NotEqual("0", hits.Groups[1].Value);
            // Hits equal to voices means every counted voice peak lay on a song peak, so the
            // overtone at bin 192 produced no miss of its own.
            Assert.Equal(hits.Groups[2].Value, hits.Groups[1].Value);
        }
    }
}
