using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zaltero
{
    /// <summary>
    /// ドレミ画面: the song's and the voice's pitch peaks of the last scoring, hop by hop, on a
    /// semitone scale, with a cursor that follows the song while it plays.
    /// </summary>
    public partial class FormDoremi : Form
    {
        /// <summary>
        /// Width of one hop, and the space kept above and below the scale, in pixels.
        /// </summary>
        private const int HopWidth = 4;
        private const int ScaleMargin = 8;

        /// <summary>
        /// Names of the twelve semitones from C. Only the natural notes get a label.
        /// </summary>
        private static readonly string[] NoteNames = { "ド", null, "レ", null, "ミ", "ファ", null, "ソ", null, "ラ", null, "シ" };

        private readonly uint[][] _songpeaks;
        private readonly uint[][] _voicepeaks;
        private readonly bool[][] _hits;
        private readonly double _binhz;
        private readonly double _shifthz;
        private readonly double _hop;
        private readonly double _flow;
        private readonly double _fhigh;
        private int _frame = -1;

        /// <summary>
        /// frqs and frqpeaks hold, for each hop of hop seconds, the FFT bins of the song's and the
        /// voice's peaks (0 is an empty slot); a bin is 1/ls Hz. The voice is drawn moved by
        /// -keyshift × ks Hz, as the best-scoring key moved it, and a moved voice peak within the
        /// relative tolerance te of a song peak in the same hop is a hit. fl and fh bound the scale.
        /// </summary>
        public FormDoremi(uint[][] frqs, uint[][] frqpeaks, short keyshift, ushort ks, double hop, double ls, double te, double fl, double fh)
        {
            InitializeComponent();

            _songpeaks = frqs;
            _voicepeaks = frqpeaks;
            _binhz = 1 / ls;
            _shifthz = -keyshift * ks;
            _hop = hop;
            // A band that starts at 0 Hz has no place on a log scale, so it starts at one bin.
            _flow = Math.Max(fl, _binhz);
            _fhigh = fh;

            int hits = 0;
            int voices = 0;
            _hits = new bool[frqpeaks.Length][];
            for (int k = 0; k < frqpeaks.Length; k++)
            {
                _hits[k] = new bool[frqpeaks[k].Length];
                for (int j = 0; j < frqpeaks[k].Length; j++)
                {
                    // As in the scoring, only moved voice peaks inside the band count.
                    double v = VoiceFrequency(frqpeaks[k][j]);
                    if (frqpeaks[k][j] == 0 || v <= _flow || v >= _fhigh) continue;
                    voices++;

                    foreach (uint s in frqs[k])
                    {
                        if (s != 0 && Math.Abs(v - s * _binhz) / v < te)
                        {
                            _hits[k][j] = true;
                            hits++;
                            break;
                        }
                    }
                }
            }

            Text = "ドレミ♪ 一致 " + hits + " / " + voices;
            pictureBoxPeaks.Width = frqs.Length * HopWidth;
            panelView_Resize(this, EventArgs.Empty);
        }

        /// <summary>
        /// Draws the cursor at hop frame, counted from the start of the take, and scrolls it into
        /// view.
        /// </summary>
        public void DrawTimeLine(int frame)
        {
            pictureBoxPeaks.Invalidate(new Rectangle(_frame * HopWidth - 1, 0, HopWidth + 2, pictureBoxPeaks.Height));
            _frame = frame;
            pictureBoxPeaks.Invalidate(new Rectangle(_frame * HopWidth - 1, 0, HopWidth + 2, pictureBoxPeaks.Height));

            int x = frame * HopWidth + panelView.AutoScrollPosition.X;
            if (x < 0 || x >= panelView.ClientSize.Width)
            {
                panelView.AutoScrollPosition = new Point(Math.Max(0, frame * HopWidth - panelView.ClientSize.Width / 4), 0);
            }
        }

        /// <summary>
        /// Closing by hand only hides the window, so that ドレミ♪ can show it again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private double VoiceFrequency(uint bin)
        {
            return bin * _binhz + _shifthz;
        }

        /// <summary>
        /// Height in pixels of frequency f on the semitone scale from _flow (bottom) to _fhigh (top).
        /// </summary>
        private float Y(double f)
        {
            double h = pictureBoxPeaks.Height - 2 * ScaleMargin;
            return (float)(ScaleMargin + h * (1 - Math.Log(f / _flow) / Math.Log(_fhigh / _flow)));
        }

        /// <summary>
        /// The MIDI note numbers of the semitones inside the scale, from the bottom up.
        /// </summary>
        private List<int> Notes()
        {
            List<int> notes = new List<int>();
            for (int note = (int)Math.Ceiling(69 + 12 * Math.Log(_flow / 440, 2)); Frequency(note) <= _fhigh; note++)
            {
                notes.Add(note);
            }
            return notes;
        }

        private static double Frequency(int note)
        {
            return 440 * Math.Pow(2, (note - 69) / 12.0);
        }

        private void panelView_Resize(object sender, EventArgs e)
        {
            int height = panelView.ClientSize.Height;
            if (pictureBoxPeaks.Width > panelView.ClientSize.Width) height -= SystemInformation.HorizontalScrollBarHeight;
            pictureBoxPeaks.Height = Math.Max(height, 4 * ScaleMargin);
            panelNotes.Invalidate();
        }

        private void panelNotes_Paint(object sender, PaintEventArgs e)
        {
            // Labelled from the top down; one that would overlap the label above it (ミ under
            // ファ, シ under ド) is left out.
            List<int> notes = Notes();
            float above = float.MinValue;
            for (int i = notes.Count - 1; i >= 0; i--)
            {
                string name = NoteNames[notes[i] % 12];
                float y = Y(Frequency(notes[i]));
                if (name != null && y - above >= Font.Height)
                {
                    e.Graphics.DrawString(name + (notes[i] / 12 - 1), Font, Brushes.Black, 2, y - Font.Height / 2);
                    above = y;
                }
            }
        }

        private void pictureBoxPeaks_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int width = pictureBoxPeaks.Width;

            // Semitone lines, the natural notes darker; a tick each second.
            foreach (int note in Notes())
            {
                float y = Y(Frequency(note));
                g.DrawLine(NoteNames[note % 12] != null ? Pens.Silver : Pens.Gainsboro, 0, y, width, y);
            }
            for (int second = 1; second / _hop * HopWidth < width; second++)
            {
                float x = (float)(second / _hop * HopWidth);
                g.DrawLine(second % 10 == 0 ? Pens.Gray : Pens.Gainsboro, x, 0, x, ScaleMargin);
            }

            int kfirst = Math.Max(0, e.ClipRectangle.Left / HopWidth - 1);
            int klast = Math.Min(_songpeaks.Length - 1, e.ClipRectangle.Right / HopWidth + 1);
            for (int k = kfirst; k <= klast; k++)
            {
                foreach (uint s in _songpeaks[k])
                {
                    if (s != 0) DrawPeak(g, Brushes.RoyalBlue, k, s * _binhz);
                }
                for (int j = 0; j < _voicepeaks[k].Length; j++)
                {
                    if (_voicepeaks[k][j] != 0) DrawPeak(g, _hits[k][j] ? Brushes.Red : Brushes.Orange, k, VoiceFrequency(_voicepeaks[k][j]));
                }
            }

            if (_frame >= 0) g.DrawLine(Pens.Green, _frame * HopWidth, 0, _frame * HopWidth, pictureBoxPeaks.Height);
        }

        private void DrawPeak(Graphics g, Brush brush, int k, double f)
        {
            if (f < _flow || f > _fhigh) return;
            g.FillRectangle(brush, k * HopWidth, Y(f) - 1, HopWidth, 3);
        }
    }
}
