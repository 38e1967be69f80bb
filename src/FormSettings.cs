/*
 * Loads the stored application settings into the dialog's controls when the form is built, and
 * writes every control back to Settings.Default and saves it only when OK is clicked, so Cancel
 * leaves the stored settings unchanged. The path text boxes are read-only, so the browse handlers
 * are the only way to change them. Each handler opens a shared dialog seeded with the current path
 * and copies the result back only on OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Zaltero.Properties;

namespace Zaltero
{
    public partial class FormSettings : Form
    {
        /// <summary>
        /// Control values must be set after InitializeComponent, because the controls do not exist
        /// before it runs.
        /// </summary>
        public FormSettings()
        {
            InitializeComponent();

            textBoxDecoder.Text         = Settings.Default.PathDecoder;
            textBoxDecordingOption.Text = Settings.Default.DecodingOpthon;

            // Stored codes map 0 to the source directory, 1 to the fixed output directory, and any
            // other value to choosing each time. A stored 5, for example, loads as the third
            // choice and is saved back as 2.
            if (Settings.Default.OutputDirectoryType == 0)
            {
                radioButtonSourceDirectory.Checked = true;
            }
            else if (Settings.Default.OutputDirectoryType == 1)
            {
                radioButtonOutputDirectory.Checked = true;
            }
            else
            {
                radioButtonSelectedDirectory.Checked = true;
            }

            textBoxMusicDirectory.Text  = Settings.Default.DirectoryMusic;
            textBoxVoiceDirectory.Text  = Settings.Default.DirectoryVoice;
            textBoxLyricDirectory.Text  = Settings.Default.DirectoryLyric;
            textBoxOutputDirectory.Text = Settings.Default.DirectoryOutput;

            checkBoxMonaural.Checked             = Settings.Default.DecodingMonaural;
            checkBoxDocodingSizeControl.Checked  = Settings.Default.DecodingSizeControl;
            checkBoxDecodingNFilesControl.Checked= Settings.Default.DecodingNFilesControl;
            checkBoxDeleteNotFound.Checked       = Settings.Default.DecodingDelNotFound;

            // NumericUpDown throws when Value falls outside its range, so a stored size below 10
            // or above 32768, or a file count below 1, fails here.
            numericUpDownDocodingSizeControl.Value = Settings.Default.DecodingDelSize;
            numericUpDownDocodingNFilesControl.Value = Settings.Default.DecodingDelNFiles;

            // Any rule value other than 0 selects creation time, and saving writes back only 0 or
            // 1.
            if (Settings.Default.DecodingDelRule == 0)
            {
                radioButtonDelRuleAccessTime.Checked = true;
            }
            else
            {
                radioButtonDelRuleCreationTime.Checked = true;
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler has copied and
        /// saved the values.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Settings.Default.PathDecoder    = textBoxDecoder.Text;
            Settings.Default.DecodingOpthon = textBoxDecordingOption.Text;

            // The three radio buttons share one group box, so exactly one is checked once loading
            // has set one. That lets the final else stand for the choose-each-time option.
            if (radioButtonSourceDirectory.Checked)
            {
                Settings.Default.OutputDirectoryType = 0;
            }
            else if (radioButtonOutputDirectory.Checked)
            {
                Settings.Default.OutputDirectoryType = 1;
            }
            else
            {
                Settings.Default.OutputDirectoryType = 2;
            }

            Settings.Default.DirectoryMusic  = textBoxMusicDirectory.Text;
            Settings.Default.DirectoryVoice  = textBoxVoiceDirectory.Text;
            Settings.Default.DirectoryLyric  = textBoxLyricDirectory.Text;
            Settings.Default.DirectoryOutput = textBoxOutputDirectory.Text;

            Settings.Default.DecodingMonaural      = checkBoxMonaural.Checked;
            Settings.Default.DecodingSizeControl   = checkBoxDocodingSizeControl.Checked;
            Settings.Default.DecodingNFilesControl = checkBoxDecodingNFilesControl.Checked;
            Settings.Default.DecodingDelNotFound   = checkBoxDeleteNotFound.Checked;

            // The control's range of 10 to 32768 keeps the value inside int, so the cast cannot
            // overflow.
            Settings.Default.DecodingDelSize    = (int)numericUpDownDocodingSizeControl.Value;
            Settings.Default.DecodingDelNFiles  = (int)numericUpDownDocodingNFilesControl.Value;

            if (radioButtonDelRuleAccessTime.Checked)
            {
                Settings.Default.DecodingDelRule = 0;
            }
            else
            {
                Settings.Default.DecodingDelRule = 1;
            }

            Settings.Default.Save();
        }

        private void buttonOpenMusicDirectory_Click(object sender, EventArgs e)
        {
            // One folder dialog serves all four browse buttons, so each handler sets SelectedPath
            // first to start from its own current path.
            folderBrowserDialogSettings.SelectedPath = textBoxMusicDirectory.Text;
            // A cancelled dialog leaves the text box as it was.
            if (folderBrowserDialogSettings.ShowDialog() == DialogResult.OK)
            {
                textBoxMusicDirectory.Text = folderBrowserDialogSettings.SelectedPath;
            }
        }

        private void buttonOpenVoiceDirectory_Click(object sender, EventArgs e)
        {
            folderBrowserDialogSettings.SelectedPath = textBoxVoiceDirectory.Text;
            if (folderBrowserDialogSettings.ShowDialog() == DialogResult.OK)
            {
                textBoxVoiceDirectory.Text = folderBrowserDialogSettings.SelectedPath;
            }
        }

        private void buttonOpenLyricDirectory_Click(object sender, EventArgs e)
        {
            folderBrowserDialogSettings.SelectedPath = textBoxLyricDirectory.Text;
            if (folderBrowserDialogSettings.ShowDialog() == DialogResult.OK)
            {
                textBoxLyricDirectory.Text = folderBrowserDialogSettings.SelectedPath;
            }
        }

        private void buttonOpenOutputDirectory_Click(object sender, EventArgs e)
        {
            folderBrowserDialogSettings.SelectedPath = textBoxOutputDirectory.Text;
            if (folderBrowserDialogSettings.ShowDialog() == DialogResult.OK)
            {
                textBoxOutputDirectory.Text = folderBrowserDialogSettings.SelectedPath;
            }
        }

        private void buttonOpenDecoder_Click(object sender, EventArgs e)
        {
            // The dialog is seeded only for an existing file. For an empty or missing path, it
            // keeps whatever folder and name it held from earlier use.
            if (textBoxDecoder.Text!=string.Empty && File.Exists(textBoxDecoder.Text))
            {
                openFileDialogDecoder.InitialDirectory = Path.GetDirectoryName(textBoxDecoder.Text);  
                openFileDialogDecoder.FileName = Path.GetFileName(textBoxDecoder.Text);  
            }

            if (openFileDialogDecoder.ShowDialog() == DialogResult.OK)
            {
                textBoxDecoder.Text = openFileDialogDecoder.FileName;
            }
        }
    }
}
