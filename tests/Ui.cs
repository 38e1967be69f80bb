using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Zaltero.Tests
{
    /// <summary>
    /// Runs each test in a folder of its own: the working folder (temp.wav), the application-data
    /// folder (lyrics.txt, waves.txt) and, for the whole run, the user settings. FormMain is driven
    /// through its own controls and handlers; message boxes and file dialogs are answered from
    /// queues, and one that no test expects is cancelled and recorded as such.
    /// </summary>
    public abstract class Ui : IDisposable
    {
        protected const int Rate = 44100;
        protected static readonly int[] Notes = { 262, 294, 330, 349, 392, 440, 494, 523 };

        protected readonly string Dir;
        protected FormMain Main;
        protected readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        protected readonly Queue<string> FileAnswers = new Queue<string>();
        protected readonly List<string> Asked = new List<string>();
        private readonly System.Windows.Forms.Timer _answerer = new System.Windows.Forms.Timer();

        static Ui()
        {
            string settings = Path.Combine(Path.GetTempPath(), "zaltero-tests-settings");
            if (Directory.Exists(settings)) Directory.Delete(settings, true);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", settings);
        }

        protected Ui()
        {
            Dir = Path.Combine(Path.GetTempPath(), "zaltero-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "config"));
            Environment.SetEnvironmentVariable("ZALTERO_MIC", null);
            Settings.Reset();
            _answerer.Interval = 100;
            _answerer.Tick += Answer;
            _answerer.Start();
        }

        public void Dispose()
        {
            _answerer.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Dir, true);
        }

        protected static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(FormMain).Assembly.GetType("Zaltero.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>
        /// Starts the main window as Program does.
        /// </summary>
        protected void Start()
        {
            Main = new FormMain();
            Main.Show();
            Pump(100);
        }

        protected T Get<T>(string field)
        {
            return Get<T>(Main, field);
        }

        protected static T Get<T>(object form, string field)
        {
            Type type = form.GetType();
            while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null) type = type.BaseType;
            return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected object Call(string method, params object[] args)
        {
            try
            {
                return typeof(FormMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        protected void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Pump(50);
        }

        protected void OpenSong(string path)
        {
            Call("OpenWaveFile", path);
            Pump(50);
        }

        protected static void Pump(int ms)
        {
            PumpUntil(() => false, ms);
        }

        protected static bool PumpUntil(Func<bool> done, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(10);
            }
            return false;
        }

        /// <summary>
        /// Answers the open message box from Answers and a file dialog from FileAnswers (Cancel
        /// when none is queued); Asked records each caption.
        /// </summary>
        private void Answer(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Asked.Add(f.Text);
                    f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.Cancel;
                }
                else if (f.GetType().Name == "DialogForm" && f.Visible && f != _answered)
                {
                    // Mono's file dialog: the name goes into its file name box, and its open or
                    // save button is pressed once this tick is over.
                    Asked.Add(f.Text);
                    _answered = f;
                    FileDialog dialog = Get<FileDialog>(f, "owner");
                    if (FileAnswers.Count == 0)
                    {
                        f.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = FileAnswers.Dequeue();
                    f.BeginInvoke((MethodInvoker)Get<Button>(dialog, "openSaveButton").PerformClick);
                }
            }
            if (_answered != null && !_answered.Visible) _answered = null;
        }

        /// <summary>
        /// The file dialog answered last, left alone while it is open.
        /// </summary>
        private Form _answered;

        /// <summary>
        /// The test melody, a quarter second a note with its octave, from note first on, times
        /// ratio and plus sharp Hz in frequency.
        /// </summary>
        protected static short[] Melody(double seconds, double ratio = 1, int first = 0, double sharp = 0)
        {
            short[] v = new short[(int)(seconds * Rate)];
            for (int i = 0; i < v.Length; i++)
            {
                double f = Notes[(first + i / (Rate / 4)) % Notes.Length] * ratio;
                double t = (double)i / Rate;
                v[i] = (short)(8000 * (Math.Sin(2 * Math.PI * (f + sharp) * t) + 0.5 * Math.Sin(2 * Math.PI * (2 * f + sharp) * t)));
            }
            return v;
        }

        /// <summary>
        /// A song: the melody over a bass tone that differs between the channels.
        /// </summary>
        protected static short[][] Song(double seconds)
        {
            short[] v = Melody(seconds);
            short[] l = new short[v.Length], r = new short[v.Length];
            for (int i = 0; i < v.Length; i++)
            {
                l[i] = (short)(v[i] + 4800 * Math.Sin(2 * Math.PI * 110 * i / Rate));
                r[i] = (short)(v[i] + 4800 * Math.Sin(2 * Math.PI * 165 * i / Rate));
            }
            return new[] { l, r };
        }

        /// <summary>
        /// Writes a PCM WAV file, 16 or 8 bits, with one array a channel.
        /// </summary>
        protected string Wave(string name, short[][] channels, int bits = 16)
        {
            string path = Path.Combine(Dir, name);
            int n = channels[0].Length, block = channels.Length * bits / 8;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                w.Write(36 + n * block);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16);
                w.Write((short)1);
                w.Write((short)channels.Length);
                w.Write(Rate);
                w.Write(Rate * block);
                w.Write((short)block);
                w.Write((short)bits);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(n * block);
                for (int i = 0; i < n; i++)
                {
                    foreach (short[] c in channels)
                    {
                        if (bits == 16) w.Write(c[i]);
                        else w.Write((byte)((c[i] >> 8) + 128));
                    }
                }
            }
            return path;
        }

        protected static ushort Channels(string wave)
        {
            return BitConverter.ToUInt16(File.ReadAllBytes(wave), 22);
        }
    }
}
