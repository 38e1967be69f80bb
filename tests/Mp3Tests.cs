/*
 * Tests opening an MP3 through lame as the decoder. The decoded WAV is linked in _waves under the
 * song's directory and name, the title is built from the tags, a linked decode is reused, and a
 * vanished one is made again. The second test sends the decode, in mono, to a chosen folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Zaltero.Tests
{
    public class Mp3Tests : Ui
    {
        public Mp3Tests()
        {
            // xUnit builds a fresh instance for each test, so both tests run with these decoder
            // settings.
            Settings["PathDecoder"] = "/usr/bin/lame";
            Settings["DecodingOpthon"] = "--decode";
        }

        /// <summary>
        /// Encodes a 2 s stereo song with lame, tagged with its title and artist.
        /// </summary>
        private string Mp3(string name)
        {
            string wave = Wave("source.wav", Song(2));
            string mp3 = Path.Combine(Dir, name);
            // --tt and --ta write the title and artist tags that the window title is checked
            // against.
            ProcessStartInfo si = new ProcessStartInfo("lame", "--quiet --tt \"夜の歌\" --ta \"歌手\" \"" + wave + "\" \"" + mp3 + "\"");
            si.UseShellExecute = false;
            // The UTF-8 locale is set for the Japanese tag strings.
            si.EnvironmentVariables["LANG"] = "C.UTF-8";
            Process.Start(si).WaitForExit();
            // Removing the source leaves only the MP3 in Dir before the song is opened.
            File.Delete(wave);
            return mp3;
        }

        [Fact]
        public void OpeningAnMp3DecodesItBesideItAndShowsItsTags()
        {
            string mp3 = Mp3("song.mp3");
            string wave = Path.Combine(Dir, "song.wav");
            Start();

            OpenSong(mp3);
            Assert.True(File.Exists(wave));
            Assert.Equal(2, Channels(wave));
            // The window title is artist, then title, then the program name.
            Assert.Equal("歌手 - 夜の歌 - Zaltero", Main.Text);
            Assert.Equal(wave, Get<ToolStripStatusLabel>("toolStripStatusLabelFileName").Text);
            Assert.Equal(wave, Get<Hashtable>("_waves")[Dir + "\\song"]);

            // Opened again, the linked decode is used as it is.
            DateTime decoded = File.GetLastWriteTime(wave);
            // Waiting over a second means a fresh decode would show a later write time.
            Pump(1100);
            OpenSong(mp3);
            Assert.Equal(decoded, File.GetLastWriteTime(wave));

            // A vanished decode: No decodes it again.
            File.Delete(wave);
            Answers.Enqueue(DialogResult.No);
            OpenSong(mp3);
            // A linked decode that has disappeared raises the "404 Not Found" question, and No
            // decodes it again.
            Assert.Equal(new[] { "404 Not Found" }, Asked.ToArray());
            Assert.True(File.Exists(wave));
        }

        [Fact]
        public void DecodeOptionsMonauralAndOutputFolder()
        {
            string output = Directory.CreateDirectory(Path.Combine(Dir, "decoded")).FullName;
            Settings["DecodingMonaural"] = true;
            Settings["OutputDirectoryType"] = 1;
            Settings["DirectoryOutput"] = output;
            string mp3 = Mp3("song.mp3");
            Start();

            OpenSong(mp3);
            string wave = Path.Combine(output, "song.wav");
            Assert.True(File.Exists(wave));
            Assert.False(File.Exists(Path.Combine(Dir, "song.wav")));
            // With DecodingMonaural on, the decode has one channel and is written to
            // DirectoryOutput, not next to the MP3.
            Assert.Equal(1, Channels(wave));
            Assert.Equal(wave, Get<ToolStripStatusLabel>("toolStripStatusLabelFileName").Text);
        }
    }
}
