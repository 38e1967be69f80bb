/*
 * Checks, by driving the real forms and their private controls, that the main window starts with
 * its title and both optional group boxes hidden, and that the volume and the settings come back
 * after a restart or reload. Settings are reset by the Ui base constructor before each test, so
 * stored values come only from what the test saves.
 */
using System.Windows.Forms;
using Xunit;

namespace Zaltero.Tests
{
    public class StartTests : Ui
    {
        [Fact]
        public void StartShowsThePlayerWithTheDeviceVolume()
        {
            Start();
            Assert.Equal("T.E.A.R.（仮）β", Main.Text);
            Assert.False(Get<GroupBox>("groupBoxOpenParam").Visible);
            Assert.False(Get<GroupBox>("groupBoxLyric").Visible);

            // The volume slider sets the device level, and the next start reads it back.
            Get<TrackBar>("trackBarVolume").Value = 8;
            // Setting Value from code raises no Scroll event, so the handler is called directly,
            // with null sender and arguments.
            Call("trackBarVolume_Scroll", null, null);
            Main.Close();
            // A fresh form must show the 8, since nothing in this test sets the slider after the
            // restart.
            Start();
            Assert.Equal(8, Get<TrackBar>("trackBarVolume").Value);
        }

        [Fact]
        public void SettingsSavedOnOkComeBackAndCancelSavesNothing()
        {
            FormSettings f = new FormSettings();
            f.Show();
            Get<TextBox>(f, "textBoxDecoder").Text = "/usr/bin/lame";
            Get<TextBox>(f, "textBoxDecordingOption").Text = "--decode";
            Get<RadioButton>(f, "radioButtonSelectedDirectory").Checked = true;
            Get<TextBox>(f, "textBoxMusicDirectory").Text = Dir;
            Get<CheckBox>(f, "checkBoxMonaural").Checked = true;
            Get<NumericUpDown>(f, "numericUpDownDocodingSizeControl").Value = 300;
            Get<NumericUpDown>(f, "numericUpDownDocodingNFilesControl").Value = 7;
            Get<RadioButton>(f, "radioButtonDelRuleCreationTime").Checked = true;
            Get<Button>(f, "buttonOK").PerformClick();
            f.Dispose();

            // Reload rereads what OK stored, and the selected-directory radio choice is stored as
            // 2.
            Settings.Reload();
            Assert.Equal(2, Settings["OutputDirectoryType"]);
            f = new FormSettings();
            f.Show();
            Assert.Equal("/usr/bin/lame", Get<TextBox>(f, "textBoxDecoder").Text);
            Assert.Equal("--decode", Get<TextBox>(f, "textBoxDecordingOption").Text);
            Assert.True(Get<RadioButton>(f, "radioButtonSelectedDirectory").Checked);
            Assert.Equal(Dir, Get<TextBox>(f, "textBoxMusicDirectory").Text);
            // The voice directory was never filled in, so it comes back empty.
            Assert.Equal("", Get<TextBox>(f, "textBoxVoiceDirectory").Text);
            Assert.True(Get<CheckBox>(f, "checkBoxMonaural").Checked);
            Assert.Equal(300, Get<NumericUpDown>(f, "numericUpDownDocodingSizeControl").Value);
            Assert.Equal(7, Get<NumericUpDown>(f, "numericUpDownDocodingNFilesControl").Value);
            Assert.True(Get<RadioButton>(f, "radioButtonDelRuleCreationTime").Checked);

            Get<TextBox>(f, "textBoxDecordingOption").Text = "--cancelled";
            Get<Button>(f, "buttonCancel").PerformClick();
            f.Dispose();
            // After Cancel, the stored option is still the one saved by OK.
            Settings.Reload();
            Assert.Equal("--decode", Settings["DecodingOpthon"]);
        }
    }
}
