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
            Assert.False(fifth.Visible);
            Assert.True(doremi.Visible);
            Assert.True(Hits(doremi) > 2 * Hits(fifth));

            Click("buttonPlay");
            Assert.True(PumpUntil(() => Get<int>(doremi, "_frame") > 5, 3000));

            doremi.Close();
            Assert.False(doremi.Visible);
            Click("buttonOpenDoremi");
            Assert.True(doremi.Visible);
        }
    }
}
