/*
 * Processes 16-bit sample arrays frame by frame in the frequency domain. The instance holds one
 * signal, a frame size N rounded up to a power of two, a sampling rate and a window function. The
 * public operations cut a signal into frames of N samples, multiply each frame by the window and
 * transform it in place with RFFT. They then either write powers or peak frequencies to a text
 * stream, or keep some bins, invert with IRFFT, scale by 2/N and store shorts. Two-signal
 * operations compare the held signal with a second array frame by frame, by peak bins or by
 * per-bin power, and a progress bar advances once per frame. Static workers receive the frame
 * size, window step and window delegate as arguments, and instance wrappers pass the fields set up
 * in the constructor.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Zaltero
{
	class FFT
	{
		public const int SamplingRatio = 4;

        private WindowFunctions _windowfunc;
        /// <summary>
        /// Setting this also picks the delegate used for every later frame. Any value outside the
        /// three handled cases falls back to the rectangular window, so the stored enum and the
        /// applied window can then differ.
        /// </summary>
        public WindowFunctions WindowFunc
        {
            get
            {
                return _windowfunc;
            }
            set
            {
                _windowfunc = value;

                switch (value)
                {
                    case WindowFunctions.Rectangular:
                        _calcwf = WindowRect;
                        break;
                    case WindowFunctions.Hann:
                        _calcwf = WindowHann;
                        break;
                    case WindowFunctions.Hamming:
                        _calcwf = WindowHamming;
                        break;
                    default:
                        _calcwf = WindowRect;
                        break;
                }
            }
        }
        /// <summary>
        /// Window delegate, called with (_pin, sample index). It stays null until WindowFunc is
        /// set, which the constructor does first.
        /// </summary>
        private DgWindowFunction _calcwf;

        private System.Random _rnd;
        /// <summary>
        /// The held signal. The peak-matching extraction (ExtractionSamePeakFreuencies) writes its
        /// output back into this array; the other operations read it and write to their results
        /// argument.
        /// </summary>
        private short[] _data;
        public int Length
        {
            get
            {
                return _data.Length;
            }
        }

        private uint _samples;
        /// <summary>
        /// Frame size N, used by every frame method and by the conversion between frequency and
        /// bin.
        /// </summary>
        public uint NumberOfSamplings
        {
            get
            {
                return _samples;
            }
            set
            {
                // A power of two has a single set bit, so value & (value - 1) is zero. Zero also
                // passes this test and is stored unchanged.
                if((value&(value-1)) == 0)
                {
                    _samples = value;                    
                }
                else
                {
                    // Rounds up to the next power of two. For 5, np2 takes the values 2, 4 and 8,
                    // and the loop stops because 8 is not below 5; for 3 it stops at 4.
                    int n = 1;
                    double np2=2;

                    while (np2 < value)
                    {
                        np2 = Math.Pow(2, n++);
                    }

                    _samples = (uint)np2;
                }

                // Angular step of the window: with i running from 0 to N-1, t*i spans exactly 0 to
                // 2π, so Hann and Hamming weights are equal at both ends of the frame.
                _pin = 2 * Math.PI / (_samples - 1);
            }
        }
        private uint _srate;
        /// <summary>
        /// Used only to convert between bins and frequencies: bin = frequency * N / SamplingRate.
        /// </summary>
        public uint SamplingRate
        {
            get
            {
                return _srate;
            }
        }
        /// <summary>
        /// Window step 2π/(N-1), recomputed every time NumberOfSamplings is set.
        /// </summary>
        private double _pin;

        /// <summary>
        /// The window and the frame size are set through their property setters, so a size that is
        /// not a power of two is silently rounded up. The sample array is held by reference.
        /// </summary>
        public FFT(short[] data, WindowFunctions wfunc, uint samples, uint sr)
        {
            _data = data;
            WindowFunc = wfunc;
            NumberOfSamplings = samples;
            _srate = sr;
            _rnd = new Random();
        }

        /// <summary>
        /// 8 * Atan1 equals 2π, the starting angle for both transforms.
        /// </summary>
        private static readonly double Atan1 = Math.Atan(1.0);
        /// <summary>
        /// Fraction of the second signal's strongest bin power below which Subtraction drops a
        /// difference.
        /// </summary>
        private static readonly double Threshold = 0.05;
        /// <summary>
        /// Floor used to avoid dividing by near-zero power and to allow for equal powers in the
        /// slope tests.
        /// </summary>
        private static readonly double EPS = 1e-12;

        private static double WindowRect(double t, uint i)
        {
            return 1;
        }
        /// <summary>
        /// Hann weight: 0 at i = 0 and at i = N-1, and close to 1 in the middle of the frame.
        /// </summary>
        private static double WindowHann(double t, uint i)
        {
            return 0.5 - 0.5 * Math.Cos(t * i);
        }
        /// <summary>
        /// Hamming weight: 0.08 at both ends (0.54 - 0.46) and close to 1 in the middle.
        /// </summary>
        private static double WindowHamming(double t, uint i)
        {
            return 0.54 - 0.46 * Math.Cos(t * i);
        }

        /// <summary>
        /// In-place forward real FFT of data[0 .. samples); samples must be a power of two. The
        /// spectrum stays packed in the same N doubles. The rest of the class reads bin k as the
        /// pair data[k] and data[k + N/2], and clears a bin together with the mirror entries
        /// data[N/2 - k - 1] and data[N - k - 1].
        /// </summary>
        public static void RFFT(double[] data, uint samples)
        {
            long m, n1, n2, n4;
            long l = 0, l2, nm;
            // Bit-reversal permutation first. l is a counter that advances in reversed bit order,
            // and swapping only when k < l exchanges each pair once. Indices 0 and N-1 are their
            // own reversals, so they are skipped.
            for (long k = 1; k < samples - 1; k++)
            {
                // Adds one to l in reversed order by toggling bits from the top down; while a
                // toggled bit went from 1 to 0 (nh > l after the xor), it carries to the next
                // lower bit. Example with N = 8 and l = 4: the xor with 4 gives 0, so nh becomes
                // 2; the xor with 2 gives 2 and stops, so l is 2.
                long nh = samples >> 1;
                while (nh > (l ^= nh)) nh = nh >> 1;
                if (k < l)
                {
                    double tmp = data[k];
                    data[k] = data[l];
                    data[l] = tmp;
                }
            }

            // Starts at -2π and is halved before use, so the first stage, of length 2, uses -π and
            // each later stage uses half the previous angle.
            double ang = -8 * Atan1;
            // Stages double the half-block size n1 through 1, 2, 4, ... until the block length n2
            // = 2*n1 exceeds N; n4 is a quarter of a block.
            for (n1 = 1; (n2 = n1 << 1) <= samples; n1 = n2)
            {
                n4 = n1 >> 1;
                ang *= 0.5;
                // Butterfly between the first entry of each half-block, which needs no twiddle
                // factor.
                for (l = 0; l < samples; l += n2)
                {
                    nm = l + n1;
                    double tmp = data[nm];
                    data[nm] = data[l] - tmp;
                    data[l] += tmp;
                }
                // Twiddled butterflies for the remaining offsets l2 of each block. Each step
                // combines four entries, two from each half, using cos and sin of ang*l2; these
                // are computed once per l2 and reused for all blocks.
                for (l2 = 1; l2 < n4; l2++)
                {
                    double w1 = Math.Cos(ang * l2), w2 = Math.Sin(ang * l2);
                    for (long k = 0; k < samples; k += n2)
                    {
                        l = k + l2;
                        m = k + n1 - l2;
                        nm = k + n1 + l2;
                        long n = k + n2 - l2;
                        double tmp = w1 * data[nm] + w2 * data[n];
                        double c = w1 * data[n] - w2 * data[nm];
                        data[nm] = -data[m] + c;
                        data[n] = data[m] + c;
                        data[m] = data[l] - tmp;
                        data[l] += tmp;
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of RFFT's packing: the stages run in the reverse direction and the bit-reversal
        /// comes last, so the input is a packed spectrum and the output is in natural order. No 1/N
        /// factor is applied; callers multiply the result by 2/N.
        /// </summary>
        public static void IRFFT(double[] data, uint samples)
        {
            // Entries 0 and N/2 are halved first, so the caller's 2/N factor acts on them as 1/N.
            data[0] *= 0.5;
            data[samples / 2] *= 0.5;

            long n1, n2, n4, l, m;
            // ang is 2π/N for the first stage and doubles after each stage as the block length
            // halves.
            double ang = 8 * Atan1 / samples;
            // Stages run with block length n1 = N, N/2, ... down to 2; n2 is half a block and n4 a
            // quarter.
            for (n1 = samples; (n2 = n1 >> 1) > 0; n1 = n2)
            {
                n4 = n2 >> 1;
                // Untwiddled sum and difference of the first entries of the two halves.
                for (l = 0; l < samples; l += n1)
                {
                    m = l + n2;
                    double tmp = data[l] - data[m];
                    data[l] += data[m];
                    data[m] = tmp;
                }
                // For each k in 1 .. n4-1, the four entries at block offsets k, n2-k, n2+k and
                // n1-k are combined. The first half gets data[m] + data[n] and data[q] - data[p],
                // and the second half gets the pair rotated by ang*k.
                for (long k = 1; k < n4; k++)
                {
                    double w1 = Math.Cos(ang * k), w2 = Math.Sin(ang * k);
                    for (l = 0; l < samples; l += n1)
                    {
                        m = l + k;                        
                        long n = l + n2 - k;     
                        long p = l + n2 + k;                        
                        long q = l + n1 - k;
                        double a = data[m] - data[n];
                        double b = data[q] + data[p];

                        data[m] += data[n];
                        data[n] = data[q] - data[p];
                        data[p] = w1 * a + w2 * b;
                        data[q] = w1 * b - w2 * a;
                    }
                }
                ang *= 2;
            }

            long nh;
            // Final bit-reversal, using the same reversed counter as in RFFT, with k as the
            // reversed index of i.
            for (long k = 0, i = 1; i < samples -1; i++)
            {
                nh = samples >> 1;
                while (nh > (k ^= nh)) nh = nh >> 1;
                if (i < k)
                {
                    double tmp = data[i];
                    data[i] = data[k];
                    data[k] = tmp;
                }
            }
        }

        /// <summary>
        /// Copies raw[index .. index+samples) into data, scaled by the window. raw must hold
        /// index+samples entries and data at least samples entries. The products are doubles, so
        /// they cannot overflow 16 bits.
        /// </summary>
        public static void TimesWindowFunc(double[] data, short[] raw, uint index, uint samples, double pin, DgWindowFunction wfunc)
        {
            for (uint i = 0; i < samples; i++)
            {
                data[i] = raw[i + index] * wfunc(pin, i);
            }
        }
        /// <summary>
        /// Largest absolute sample over data[index .. index+samples). samples must be at least 1,
        /// because the first entry seeds the maximum.
        /// </summary>
        private static short GetMax(short[] data, uint index, uint samples)
        {
            short max=Math.Abs(data[index]);

            for (uint i = 1; i < samples; i++)
            {
                short t = Math.Abs(data[i+index]);
                if(max < t)
                {
                    max = t;
                }
            }

            return max;
        }
        /// <summary>
        /// Rescales a block in place so that its largest absolute sample becomes short.MaxValue.
        /// Example: a maximum of 16384 gives alpha ≈ 1.99994, so a sample of 1000 becomes 1999
        /// after truncation toward zero.
        /// </summary>
        private static void AdjustPowerLevel(short[] data, uint index, uint samples)
        {
            short max = GetMax(data, index, samples);
            double alpha = (double)short.MaxValue / max;

            for (uint i = 0; i < samples; i++)
            {
                data[i+index] = (short)(data[i+index] * alpha);
            }
        }
        /// <summary>
        /// Finds up to peaks.Length local maxima of the magnitude sqrt((re² + im²)/2) between bins
        /// ilow and ihigh, for the frame raws[index .. index+N), where N is data.Length. data is
        /// left holding the frame's spectrum. On return, peaks holds bin numbers sorted ascending,
        /// with zeros first for empty or pruned slots, and powers swapped alongside. The return
        /// value is the strongest power found (0 when none), read before pruning. The method needs
        /// at least one slot and ihigh + 1 + N/2 &lt; N.
        /// </summary>
        private static double GetPeakIndices(double[] data, double[] powers, uint[] peaks, short[] raws, uint index, double pin, DgWindowFunction wfunc, uint ilow, uint ihigh)
        {
            uint n = (uint)data.Length;
            uint nh = n / 2;
            uint np = (uint)peaks.Length;

            TimesWindowFunc(data, raws, index, n, pin, wfunc);
            RFFT(data, n);

            // Slots start empty with power 0, so any peak with positive power is accepted until
            // all slots are filled.
            for (uint i = 0; i < np; i++)
            {
                powers[i] = 0;
                peaks[i] = 0;
            }

            double maxpw;
            double powerc, powerL;
            // powerL and powerc slide along the bins: on each pass powerL is bin i and powerc is
            // bin i+1. flagL says bin i rises from bin i-1 (strictly for the first bin, not lower
            // for later bins).
            powerL = Math.Sqrt((data[ilow] * data[ilow] + data[nh + ilow] * data[nh + ilow]) / 2);
            powerc = Math.Sqrt((data[ilow + 1] * data[ilow + 1] + data[nh + ilow + 1] * data[nh + ilow + 1]) / 2);
            bool flagL = powerL < powerc;
            for (uint i = ilow + 1; i < ihigh + 1; i++)
            {
                powerL = powerc;
                powerc = Math.Sqrt((data[i + 1] * data[i + 1] + data[nh + i + 1] * data[nh + i + 1]) / 2);
                // flagC means bin i is strictly above bin i+1. Together with flagL it marks bin i
                // as a peak, and the inverted flagC becomes flagL for the next bin.
                bool flagC = powerL > powerc;

                if (flagL && flagC)
                {
                    // Slots are kept ascending by power, strongest last. Scanning downward, the
                    // first slot weaker than the new peak is its place; lower slots shift down by
                    // one, and slot 0, the weakest, drops out. Example: powers [0, 5, 9] and a new
                    // peak of 7 give slot 1 and [5, 7, 9]. A peak not stronger than any slot is
                    // not stored.
                    for (long k = np - 1; k >= 0; k--)
                    {
                        if (powers[k] < powerL)
                        {
                            for (long j = 0; j < k; j++)
                            {
                                peaks[j] = peaks[j + 1];
                                powers[j] = powers[j + 1];
                            }

                            powers[k] = powerL;
                            peaks[k] = i;
                            break;
                        }
                    }
                }

                flagL = !flagC;
            }

            // The strongest power is taken here, before pruning and the index sort reorder the
            // arrays.
            maxpw = powers[np - 1];

            // Compares each kept peak against weaker entries near half or double its bin index,
            // within 10%, and clears the ones with less than 90% of its power.
            for (long k = np - 1; k >= 0; k--)
            {
                if (peaks[k] == 0) continue;

                // Example: a peak at bin 200 gives pkhalf 100 and pkdouble 400, so a weaker entry
                // at bin 95, 5% away from 100, is cleared. Only the bin number is zeroed; its
                // power stays in the array.
                uint pkhalf = (uint)(peaks[k] * 0.5 + 0.5);
                uint pkdouble = (uint)(peaks[k] * 2 + 0.5);
                double threshold = powers[k] * 0.9;
                for (long j = k - 1; j >= 0; j--)
                {
                    if (peaks[j] != 0 && powers[j] < threshold)
                    {
                        if (Math.Abs((double)peaks[j] - pkhalf) / pkhalf < 0.1)
                        {
                            peaks[j] = 0;
                        }
                        else if (Math.Abs((double)pkdouble - peaks[j]) / pkdouble < 0.1)
                        {
                            peaks[j] = 0;
                        }
                    }
                }
            }

            // Selection sort by bin number that carries each power with its bin. Zeroed entries
            // move to the front, and a caller can still pair peaks[j] with powers[j].
            for (uint i = 0; i < np - 1; i++)
            {
                uint m = i;
                for (uint j = i + 1; j < np; j++)
                {
                    if (peaks[j] < peaks[m])
                    {
                        m = j;
                    }
                }

                uint p = peaks[m];
                peaks[m] = peaks[i];
                peaks[i] = p;

                double v = powers[m];
                powers[m] = powers[i];
                powers[i] = v;
            }

            return maxpw;
        }
        /// <summary>
        /// Rebuilds one frame from the peaks the two lists share. For each nonzero bin in pk1, the
        /// nearest bin in pk2 within the relative distance threshold is found, and only that bin of
        /// data0, with its mirrors, is copied into the cleared workspace data. Bins outside ilow ..
        /// ihigh are then cleared, and the result is inverted and written to results[index ..],
        /// scaled by 2/N.
        /// </summary>
        private static void ExtractionSamePeakFrequencies(double[] data, short[] results, double[] data0, double[] pw1, double[] pw2, uint[] pk1, uint[] pk2, uint index, uint ilow, uint ihigh, double threshold)
        {
            uint n = (uint)data.Length;
            uint nh = n / 2;
            uint nq = nh / 2;
            uint np1 = (uint)pk1.Length;
            uint np2 = (uint)pk2.Length;

            double gain = 2.0 / n;

            uint sp = 0;

            for (uint i = 0; i < n; i++)
            {
                data[i] = 0;
            }

            for (uint i = 0; i < np1; i++)
            {
                uint t1 = pk1[i];
                if (t1 == 0) continue;

                double v1 = pw1[i];
                double th = threshold;

                // th narrows to the best distance so far, and sp follows it. Example: t1 = 100
                // with candidates 96 and 103 and threshold 0.05 gives distances 0.04 and then
                // 0.03, so bin 103 is copied. A zero entry in pk2 is at distance 1, so it matches
                // only when threshold exceeds 1.
                for (uint j = 0; j < np2; j++)
                {
                    uint t2 = pk2[j];
                    double t = Math.Abs((double)t1 - t2) / t1;

                    if (t < th)
                    {
                        th = t;
                        sp = t2;
                    }
                }

                // th is below threshold only if sp was set during this peak's search, so a value
                // of sp left from an earlier peak is never used.
                if (th < threshold)
                {
                    data[sp] = data0[sp];
                    data[sp + nh] = data0[sp + nh];
                    data[nh - sp - 1] = data0[nh - sp - 1];
                    data[n - sp - 1] = data0[n - sp - 1];
                }
            }

            // Clears the bins below ilow and the bins from ihigh+1 up to N/4 - 1, each with its
            // three mirror entries.
            for (uint i = 0; i < ilow; i++)
            {
                data[i] = 0;
                data[i + nh] = 0;
                data[nh - i - 1] = 0;
                data[n - i - 1] = 0;
            }
            for (uint i = ihigh + 1; i < nq; i++)
            {
                data[i] = 0;
                data[i + nh] = 0;
                data[nh - i - 1] = 0;
                data[n - i - 1] = 0;
            }

            IRFFT(data, n);

            for (uint i = 0; i < n; i++)
            {
                results[i + index] = (short)(data[i] * gain);
            }
        }
        /// <summary>
        /// Returns the share of pk1's power whose bins have a partner in pk2 within the relative
        /// distance threshold; zero entries of pk1 are skipped and carry no weight. Example: pk1 =
        /// [0, 100, 200] with powers [x, 2, 3], pk2 containing 101 and threshold 0.05: bin 100
        /// matches at 0.01, bin 200 does not, so the result is 2/5 = 0.4. Returns 0 when the summed
        /// power is not above EPS.
        /// </summary>
        private static double CalcCorrespondigRatioPeakFrequencies(uint[] pk1, uint[] pk2, double[] pw1, double threshold)
        {
            uint n1 = (uint)pk1.Length;
            uint n2 = (uint)pk2.Length;

            double good=0, num=0;

            for (uint i = 0; i < n1; i++)
            {
                uint t1 = pk1[i];
                if (t1 == 0) continue;
                num += pw1[i];

                for (uint j = 0; j < n2; j++)
                {
                    uint t2 = pk2[j];
                    double t = Math.Abs((double)t1 - t2) / t1;

                    if (t < threshold)
                    {
                        good += pw1[i];
                        break;
                    }
                }
            }

            if (num > EPS)
            {
                return good / num;
            }

            return 0;
        }

        /// <summary>
        /// Keeps values sorted ascending while replacing one occurrence of outdata with indata,
        /// moving only the entries between the two positions. If outdata is missing, position 0 is
        /// treated as the removed entry. Equal values leave the array unchanged.
        /// </summary>
        private static void InsertToSortedValues(short[] values, short indata, short outdata)
        {
            long j, k;
            long v = 0;
            uint n = (uint)values.Length;

            // When indata is larger, the last copy of outdata is removed. Scanning from the end
            // finds the last slot holding a value below indata; the entries between shift one
            // place left, and indata goes into that slot. If no such slot exists, indata takes
            // outdata's slot. Example: [0, 1, 5] with 4 in and 0 out gives [1, 4, 5].
            if (outdata < indata)
            {
                for (j = n - 1; j >= 0; j--)
                {
                    if (values[j] == outdata)
                    {
                        v = j;
                        break;
                    }
                }
                for (j = n - 1; j > v; j--)
                {
                    if (values[j] < indata)
                    {
                        for (k = v; k < j; k++)
                        {
                            values[k] = values[k + 1];
                        }
                        break;
                    }
                }
                values[j] = indata;
            }
            else if (indata < outdata)
            {
                // When indata is smaller, the first copy of outdata is removed. Scanning left
                // finds the nearest value below indata; the entries between shift one place right,
                // and indata goes just after that value, or at 0 if none is smaller. Example: [1,
                // 4, 5] with 2 in and 5 out gives [1, 2, 4].
                for (j = 0; j < n; j++)
                {
                    if (values[j] == outdata)
                    {
                        v = j;
                        break;
                    }
                }
                for (j = v - 1; j >= 0; j--)
                {
                    if (values[j] < indata)
                    {
                        break;
                    }
                }
                for (k = v; k > j + 1; k--)
                {
                    values[k] = values[k - 1];
                }
                values[j + 1] = indata;
            }
        }
        /// <summary>
        /// Running median over 2*halfwidth+1 samples, padded with zeros beyond both ends. lines is
        /// kept sorted by InsertToSortedValues, so the median is its middle entry, and each step
        /// swaps the sample leaving the window for the one entering. data needs at least
        /// 2*halfwidth+1 entries. Example: halfwidth 1 and data [5, 1, 4, 2] give [1, 4, 2, 2].
        /// </summary>
        private static short[] FilterMedian(short[] data, uint halfwidth)
        {
            uint n = (uint)data.Length;
            uint ln = halfwidth * 2 + 1;
            short[] results = new short[n];
            short[] lines = new short[ln];

            // The window starts as all zero padding, and the warm-up replaces one padding zero for
            // each sample inserted.
            for (uint i = 0; i < ln; i++)
            {
                lines[i] = 0;
            }

            // After data[0 .. halfwidth] is inserted, the window around sample 0 is halfwidth
            // zeros plus those samples.
            for (uint i = 0; i < halfwidth + 1; i++)
            {
                InsertToSortedValues(lines, data[i], 0);
            }

            for (uint i = 0; i < halfwidth; i++)
            {
                results[i] = lines[halfwidth];
                InsertToSortedValues(lines, data[i + halfwidth + 1], 0);
            }
            for (uint i = halfwidth; i < n - halfwidth - 1; i++)
            {
                results[i] = lines[halfwidth];
                InsertToSortedValues(lines, data[i + halfwidth + 1], data[i - halfwidth]);
            }
            // At the end, zeros enter as padding while the oldest samples leave.
            for (uint i = n - halfwidth - 1; i < n; i++)
            {
                results[i] = lines[halfwidth];
                InsertToSortedValues(lines, 0, data[i - halfwidth]);
            }

            return results;
        }

        /// <summary>
        /// Replaces the held signal, frame by frame, with only those peaks of its spectrum that
        /// match a peak of data within flow .. fhigh. data must be at least as long as the held
        /// signal, the held signal at least N samples, and npeak at least 1.
        /// </summary>
        public void ExtractionSamePeakFreuencies(short[] data, uint npeak, double flow, double fhigh, double threshold, ToolStripProgressBar bar)
        {
            bar.Minimum = 0;
            // One bar step for each full frame, plus one for the tail.
            bar.Maximum = (int)(_data.Length / _samples + 1);
            bar.Value = 0;

            uint[] pks0 = new uint[npeak];
            uint[] pks1 = new uint[npeak];
            double[] data0 = new double[_samples];
            double[] data1 = new double[_samples];
            double[] pws0 = new double[npeak];
            double[] pws1 = new double[npeak];

            // r = N / SamplingRate turns a frequency into a bin number by truncation. Example: N =
            // 4096 at 44100 gives r ≈ 0.09288, so 100 and 5000 become bins 9 and 464.
            double r = (double)_samples / _srate;
            uint n = (uint)(r * flow);
            uint nn = (uint)(r * fhigh);

            // Blocks do not overlap. The tail block below is aligned to the end of the data so the
            // last samples are also processed, and it overlaps the previous block, so it is read
            // from a copy taken before that block is written back.
            short[] tail = new short[_samples];
            Array.Copy(_data, _data.Length - _samples, tail, 0, _samples);
            for (uint i = 0; i < _data.Length - _samples; i += _samples)
            {
                // data1 gets the held signal's spectrum and pks0 its peaks, while data0 and pks1
                // come from data. For each peak of data, the extraction copies the nearest held
                // peak's bin of data1 into the workspace data0, and the inverse is written over
                // this frame of the held signal.
                GetPeakIndices(data1, pws0, pks0, _data, i, _pin, _calcwf, n, nn);
                GetPeakIndices(data0, pws1, pks1, data, i, _pin, _calcwf, n, nn);
                ExtractionSamePeakFrequencies(data0, _data, data1, pws1, pws0, pks1, pks0, i, n, nn, threshold);
                bar.Value += 1;
                bar.Invalidate();
                bar.ProgressBar.Refresh();
            }
            {
                uint i = (uint)(_data.Length - _samples);
                GetPeakIndices(data1, pws0, pks0, tail, 0, _pin, _calcwf, n, nn);
                GetPeakIndices(data0, pws1, pks1, data, i, _pin, _calcwf, n, nn);
                ExtractionSamePeakFrequencies(data0, _data, data1, pws1, pws0, pks1, pks0, i, n, nn, threshold);
            }

            bar.Value += 1;
        }

        /// <summary>
        /// Window weight for sample i, given the angular step t; the instance passes _pin.
        /// </summary>
        public delegate double DgWindowFunction(double t, uint i);

        /// <summary>
        /// Matches the frame-row GetScoreOnRange overload, so that overload can run on a pool
        /// thread through BeginInvoke.
        /// </summary>
        private delegate uint[,] DgGetScoreOnRange(uint[][] peak1, uint[][] peak2,
            short[] data, ushort nhkey, ushort fkey, uint index, uint start, uint length, double flow, double fhigh, double threshold, ToolStripProgressBar bar, Label board);

        /// <summary>
        /// Scores pitch shifts of data against the held signal over a range, with half-frame hops.
        /// For each loud frame, the peaks of data (searched up to 2*fhigh) are scaled by 2^(s/12)
        /// for s from nhkey down to -nhkey. Row 1 counts the scaled peaks that fall strictly inside
        /// the flow .. fhigh bins. Row 0 adds that count multiplied by the rounded power share that
        /// matches a held peak. The held frame is read at offset index from the frame in data.
        /// </summary>
        private uint[,] GetScoreOnRange(short[] data, ushort nhkey, uint index, uint npeak, uint start, uint length, double flow, double fhigh, double threshold, ToolStripProgressBar bar, Label board)
        {
            uint m = _samples / 2;

            if (bar != null)
            {
                bar.Minimum = 0;
                bar.Maximum = (int)(length / m) + 1;
                bar.Value = 0;
            }

            // The held frame keeps up to 16*npeak peaks, giving each scaled peak of data that many
            // candidates.
            uint[] pks = new uint[npeak * 16];
            uint[] pks1 = new uint[npeak];
            uint[] pks2 = new uint[npeak];
            double[] data0 = new double[_samples];
            double[] data1 = new double[_samples];
            double[] pws = new double[pks.Length];
            double[] pws1 = new double[npeak];

            double r = (double)_samples / _srate;
            uint n = (uint)(r * flow);
            uint nn = (uint)(r * fhigh);

            // One column per shift, from +nhkey down to -nhkey.
            uint nv = nhkey * 2u + 1u;

            // Frame starts stay below start+length-N, so every frame lies inside the range.
            uint endpos = start + length - _samples;

            uint[,] scores = new uint[2, nv];
            for(uint i=0; i<nv; i++)
            {
                scores[0, i] = 0;
                scores[1, i] = 0;
            }
            for (uint i = start; i < endpos; i+=m)
            {
                // Frames of data whose largest absolute sample is 400 or less are skipped and add
                // nothing to either row.
                if (GetMax(data, i, _samples) > 400)
                {
                    GetPeakIndices(data0, pws, pks, _data, i + index, _pin, _calcwf, n, nn);
                    GetPeakIndices(data1, pws1, pks1, data, i, _pin, _calcwf, 0, nn*2);

                    for (uint j = 0; j < nv; j++)
                    {
                        // Example with nhkey = 2: column 0 uses 2^(2/12) ≈ 1.1225, column 2 uses 1
                        // and column 4 about 0.8909. In column 0, a peak at bin 100 moves to bin
                        // 112.
                        double r1 = Math.Pow(2, ((double)nhkey - j) / 12);
                        uint l = 0;

                        for (uint k = 0; k < npeak; k++)
                        {
                            pks2[k] = 0;
                            if (pks1[k] != 0)
                            {
                                pks2[k] = (uint)(pks1[k] * r1 + 0.5);

                                // Both bounds are exclusive: a shifted peak landing on bin n or nn
                                // is zeroed and not counted.
                                if (nn > pks2[k] && pks2[k] > n)
                                {
                                    l++;
                                }
                                else
                                {
                                    pks2[k] = 0;
                                }
                            }
                        }

                        scores[1, j] += l;
                        scores[0, j] += (uint)(CalcCorrespondigRatioPeakFrequencies(pks2, pks, pws1, threshold) * l + 0.5);
                    }
                }

                if (bar != null)
                {
                    bar.Value += 1;
                    bar.Invalidate();
                    bar.ProgressBar.Refresh();
                    // Live percentage: the mean of row 0 over the mean of row 1, which equals the
                    // ratio of their totals, rounded. It is shown only once row 0 holds anything.
                    if (board != null)
                    {
                        double s = 0;
                        double t = 0;
                        for (uint j = 0; j < nv; j++)
                        {
                            s += scores[0, j];
                            t += scores[1, j];
                        }
                        s /= nv;
                        t /= nv;
                        if (s > EPS)
                        {
                            board.Text = (s / t * 100 + 0.5).ToString("###");
                            board.Invalidate();
                            board.Refresh();
                        }
                    }
                }
            }
            if (bar != null)
            {
                bar.Value += 1;
            }

            return scores;
        }
        /// <summary>
        /// Works like the shift scorer above, but with quarter-frame hops and linear shifts of fkey
        /// per step. It stores peaks per frame: frame number k, starting at start/m, selects the
        /// rows of peak1 (held signal) and peak2 (data) that are filled. Both arrays therefore need
        /// a row for every frame of the whole signal, and rows outside this range are untouched. In
        /// each frame, peaks below half the frame's strongest are zeroed, and row 0 gains the full
        /// count l when any shifted peak matches a held peak.
        /// </summary>
        private uint[,] GetScoreOnRange(uint[][] peak1, uint[][] peak2,
            short[] data, ushort nhkey, ushort fkey, uint index, uint start, uint length, double flow, double fhigh, double threshold, ToolStripProgressBar bar, Label board)
        {
            uint m = _samples / 4;

            if (bar != null)
            {
                bar.Minimum = 0;
                bar.Maximum = (int)(length / m) + 1;
                bar.Value = 0;
            }

            uint npeak = (uint)peak2[0].Length;

            uint[] pks2 = new uint[npeak];
            double[] data0 = new double[_samples];
            double[] data1 = new double[_samples];
            double[] pws = new double[peak1[0].Length];
            double[] pws1 = new double[npeak];

            double r = (double)_samples / _srate;
            uint n = (uint)(r * flow);
            uint nn = (uint)(r * fhigh);

            uint nv = nhkey * 2u + 1u;

            uint uendpos = start + length - _samples;

            uint[,] scores = new uint[2, nv];

            double maxpw0, maxpw1;

            // fkey in bins. Example: fkey 10 at N = 4096 and rate 44100 gives about 0.929 bins per
            // step, so with nhkey = 3, column 0 adds about 2.79 bins and a peak at 100 becomes
            // 103.
            double fkeyf = fkey * r;

            // GetScoreTh passes range starts that are multiples of the hop, so the rows of
            // neighbouring ranges do not overlap.
            uint k = start / m;
            for (uint i = 0; i < nv; i++)
            {
                scores[0, i] = 0;
                scores[1,i] = 0;
            }
            for (uint i = start; i < uendpos; i += m)
            {
                // The held frame's peaks are stored even for quiet frames. Half the returned
                // maximum is the cut for the pruning below, which relies on pws[j] still pairing
                // with peak1[k][j] after the sort.
                maxpw0 = 0.5 * GetPeakIndices(data0, pws, peak1[k], _data, i + index, _pin, _calcwf, n, nn);
                for (uint j = 0; j < pws.Length; j++)
                {
                    if (pws[j] < maxpw0)
                    {
                        peak1[k][j] = 0;
                    }
                }

                // When data is quiet here, peak2[k] keeps its previous contents and this frame
                // adds to no score.
                if (GetMax(data, i, _samples) > 400)
                {
                    maxpw1 = 0.5 * GetPeakIndices(data1, pws1, peak2[k], data, i, _pin, _calcwf, 0, nn * 2);
                    for (uint j = 0; j < pws1.Length; j++)
                    {
                        if (pws1[j] < maxpw1)
                        {
                            peak2[k][j] = 0;
                        }
                    }

                    for (uint j = 0; j < nv; j++)
                    {
                        double b = ((double)nhkey - j) * fkeyf;
                        uint l = 0;

                        for (uint h = 0; h < npeak; h++)
                        {
                            pks2[h] = 0;
                            if (peak2[k][h] != 0)
                            {
                                pks2[h] = (uint)(peak2[k][h] + b + 0.5);

                                if (nn > pks2[h] && pks2[h] > n)
                                {
                                    l++;
                                }
                                else
                                {
                                    pks2[h] = 0;
                                }
                            }
                        }

                        scores[1, j] += l;
                        // Any match with positive power counts this frame's whole l, unlike the
                        // weighted share used by the other overload.
                        if (CalcCorrespondigRatioPeakFrequencies(pks2, peak1[k], pws1, threshold) > 0)
                        {
                            scores[0, j] += l;
                        }
                    }
                }

                k++;

                if (bar != null)
                {
                    bar.Value += 1;
                    bar.Invalidate();
                    bar.ProgressBar.Refresh();
                    if (board != null)
                    {
                        double s = 0;
                        double t = 0;
                        for (uint j = 0; j < nv; j++)
                        {
                            s += scores[0, j];
                            t += scores[1, j];
                        }
                        s /= nv;
                        t /= nv;
                        if (s > EPS)
                        {
                            board.Text = (s / t * 100 + 0.5).ToString("###");
                            board.Invalidate();
                            board.Refresh();
                        }
                    }
                }
            }
            if (bar != null)
            {
                bar.Value += 1;
            }

            return scores;
        }
        /// <summary>
        /// Scores the whole of data in a single pass with the frame-row overload.
        /// </summary>
        private uint[,] GetScore(uint[][] peak1, uint[][] peak2,
            short[] data, ushort nhkey, ushort fkey, uint index, double flow, double fhigh, double threshold, ToolStripProgressBar bar, Label board)
        {
            return GetScoreOnRange(peak1, peak2, data, nhkey, fkey, index, 0, (uint)data.Length, flow, fhigh, threshold, bar, board);
        }
        /// <summary>
        /// Returns a pitch-shift score per column, as matches per 100000 counted peaks. With
        /// nthread of 2 or more, data is split into ranges: all but the last run on pool threads
        /// through BeginInvoke with no progress bar or label, and the last runs on the calling
        /// thread and updates both. The partial scores are then summed. In that branch, data
        /// shorter than one frame gives null.
        /// </summary>
        public uint[] GetScoreTh(uint[][] peak1, uint[][] peak2,
            ushort nthread,
            short[] data, ushort nhkey, ushort fkey, uint index, double flow, double fhigh, double threshold, ToolStripProgressBar bar, Label board)
        {
            uint[,] tscores = null;
            if (nthread < 2)
            {
                tscores = GetScore(peak1, peak2, data, nhkey, fkey, index, flow, fhigh, threshold, bar, board);
            }
            else
            {
                // Lowers the thread count until every range can hold at least one frame of N
                // samples.
                while (data.Length < (nthread * _samples))
                {
                    nthread--;
                }

                if (nthread == 0)
                {
                    return null;
                }

                uint[][,] scores = new uint[nthread][,];

                DgGetScoreOnRange DgGetScore = new DgGetScoreOnRange(GetScoreOnRange);
                IAsyncResult[] ret = new IAsyncResult[nthread - 1];
                uint i;
                // chunk is the range length rounded to a whole number of hops, so every range
                // starts on a frame row. Example: 100000 samples, N = 4096 and 4 threads give 98
                // hops and 25 hops per range, so chunk = 25600 and ranges start at 0, 25600, 51200
                // and 76800.
                uint step = _samples / 4;
                uint chunk = (uint)((double)data.Length / step + 0.5);
                chunk = (uint)((double)chunk / nthread + 0.5);
                chunk *= step;
                for (i = 0; i < nthread - 1; i++)
                {
                    // Each worker gets chunk + N samples, so its frames start from chunk*i up to
                    // just before chunk*(i+1), and the last of them still has N samples to read.
                    ret[i] = DgGetScore.BeginInvoke(peak1, peak2, data, nhkey, fkey, index, chunk * i, chunk + _samples, flow, fhigh, threshold, null, null, null, null);
                }
                // The last range runs to the end of data, concurrently with the workers. EndInvoke
                // then waits for each worker and rethrows any exception it raised.
                scores[nthread - 1] = GetScoreOnRange(peak1, peak2, data, nhkey, fkey, index, chunk * i, (uint)(data.Length - chunk * i), flow, fhigh, threshold, bar, board);
                for (i = 0; i < nthread - 1; i++)
                {
                    scores[i] = DgGetScore.EndInvoke(ret[i]);
                }

                // Adds the counts of every range into the first range's array.
                for (i = 0; i < scores[0].GetLength(1); i++)
                {
                    for (uint j = 1; j < nthread; j++)
                    {
                        scores[0][0, i] += scores[j][0, i];
                        scores[0][1, i] += scores[j][1, i];
                    }
                }

                tscores = scores[0];
            }

            uint[] rscores = new uint[tscores.GetLength(1)];

            // Ratio scaled by 100000 and truncated: 30 matched out of 40 counted gives 75000.
            // Columns with no counted peak score 0.
            for (uint i = 0; i < rscores.Length; i++)
            {
                if (tscores[1, i] > 0)
                {
                    rscores[i] = (uint)((double)tscores[0, i] / tscores[1, i] * 100000);
                }
                else
                {
                    rscores[i] = 0;
                }
            }

            return rscores;
        }

        /// <summary>
        /// Writes one text line per frame: the frame's first sample index, then npeak peak
        /// frequencies in E notation computed as bin / r, ascending, with 0 for empty slots.
        /// Example: bin 100 at N = 4096 and rate 44100 is written as about 1076.66. The last line
        /// comes from a frame aligned to the end of the signal.
        /// </summary>
        public void WritePeakFrequencies(short[] results, uint npeak, double flow, double fhigh, StreamWriter sw, ToolStripProgressBar bar)
        {
            bar.Minimum = 0;
            bar.Maximum = (int)(_data.Length / _samples + 1);
            bar.Value = 0;

            uint[] pks = new uint[npeak];
            double[] data0 = new double[_samples];
            double[] pws = new double[npeak];

            double r = (double)_samples / _srate;
            uint n= (uint)(r*flow);
            uint nn = (uint)(r* fhigh);

            for (uint i = 0; i < _data.Length - _samples; i += _samples)
            {
                GetPeakIndices(data0, pws, pks, _data, i, _pin, _calcwf, n,nn);
                sw.Write(i.ToString());
                for (uint j = 0; j < npeak; j++)
                {
                    sw.Write(" " + (pks[j] / r).ToString("E"));
                }
                sw.WriteLine();

                bar.Value += 1;
                bar.Invalidate();
                bar.ProgressBar.Refresh();
            }
            {
                uint i = (uint)(_data.Length - _samples);
                GetPeakIndices(data0, pws, pks, _data, i, _pin, _calcwf, n, nn);
                sw.Write(i.ToString());
                for (uint j = 0; j < npeak; j++)
                {
                    sw.Write(" " + (pks[j] / r).ToString("E"));
                }
                sw.WriteLine();
            }

            bar.Value += 1;
        }
        /// <summary>
        /// Writes the normalised power spectrum of one frame: for bins 0 .. N/4 - 1, the frequency
        /// i*sr/N and the power scaled so that the strongest bin reads 1. When no bin exceeds EPS,
        /// every power is written as 0. Example: bin 10 at N = 4096 and sr 44100 is at about
        /// 107.67.
        /// </summary>
        public static void WritePSD(double[] data, short[] raws, uint index, uint samples, uint sr, double pin, DgWindowFunction wfunc, StreamWriter sw)
        {
            uint n = samples / 2;
            uint nh = n / 2;
            double r = (double)samples / sr;
            double maxpw = 0;

            TimesWindowFunc(data, raws, index, samples, pin, wfunc);
            RFFT(data, samples);

            for (uint i = 0; i < nh; i++)
            {
                // The power is stored back into data[i]. The paired entries read later all lie at
                // N/2 or above, beyond the N/4 entries being overwritten.
                data[i] = (data[i] * data[i] + data[i + n] * data[i + n]) * r;
                if (maxpw < data[i])
                {
                    maxpw = data[i];
                }
            }

            // maxpw becomes the reciprocal used for scaling, and r becomes the bin width sr/N.
            maxpw = maxpw > EPS ? 1 / maxpw : 0;
            r = 1 / r;

            for (uint i = 0; i < nh; i++)
            {
                data[i] *= maxpw;
                sw.WriteLine((i * r).ToString("E") + " " + data[i].ToString("E"));
            }
        }
        /// <summary>
        /// Writes the spectra of length frames, starting at istart and spaced interval samples
        /// apart. Frames overlap when interval &lt; N, and istart + (length-1)*interval + N must
        /// not exceed the held signal. The bar counts frames because its maximum is set before
        /// length becomes a sample count.
        /// </summary>
        public void WritePSD(uint istart, uint length, uint interval, StreamWriter sw, ToolStripProgressBar bar)
        {
            bar.Minimum = 0;
            bar.Maximum = (int)length;
            bar.Value = 0;

            double[] data = new double[_samples];

            length *= interval;

            for (uint i = istart; i < istart + length; i += interval)
            {
                WritePSD(data, _data, i, _samples, _srate, _pin, _calcwf, sw);
                // WriteLine of a NewLine string leaves two empty lines between blocks.
                sw.WriteLine(Environment.NewLine);

                bar.Value += 1;
                bar.Invalidate();
                bar.ProgressBar.Refresh();
            }
        }

        /// <summary>
        /// Decides bin by bin whether to keep the first frame's value, with n = N/2 and nh = N/4. A
        /// bin survives only when the difference data1 - data2 has the same sign as data1 in both
        /// parts and its power reaches Threshold (5%) of the strongest data2 power. Surviving bins
        /// keep data1's values, not the difference. The spectrum is inverted, scaled by 2/N and
        /// written to results[index ..].
        /// </summary>
        public static void Subtraction(double[] data1, double[] data2, short[] results, short[] raws1, short[] raws2, uint index, uint samples, uint sr, double pin, DgWindowFunction wfunc)
        {
            uint n = (uint)(data1.Length / 2);
            uint nh = n / 2;
            double gain = 2.0 / data1.Length;
            double maxpw = 0, t;

            TimesWindowFunc(data1, raws1, index, samples, pin, wfunc);
            TimesWindowFunc(data2, raws2, index, samples, pin, wfunc);

            RFFT(data1, samples);
            RFFT(data2, samples);

            for (uint i = 0; i < nh; i++)
            {
                t = data2[i] * data2[i] + data2[i + n] * data2[i + n];
                if (maxpw < t)
                {
                    maxpw = t;
                }
            }
            for (uint i = 0; i < nh; i++)
            {
                t = data1[i] - data2[i];
                double u = data1[i + n] - data2[i + n];

                // Example: data1 = 3 and data2 = 1 give a difference of 2 and a product of 6, so
                // this test passes; data2 = 4 gives -1 and a product of -3, so the bin and its
                // mirrors are cleared.
                if (data1[i] * t < EPS ||
                        data1[i + n] * u < EPS ||
                        t * t + u * u < maxpw * Threshold)
                {
                    data1[i] = 0;
                    data1[i + n] = 0;
                    data1[n - i - 1] = 0;
                    data1[n + n - i - 1] = 0;
                }
            }

            IRFFT(data1, samples);

            for (uint i = 0; i < samples; i++)
            {
                results[i + index] = (short)(data1[i] * gain);
            }
        }
        /// <summary>
        /// Runs Subtraction over non-overlapping frames, with the held signal first and data
        /// second, plus a last frame aligned to the end. The last frame's output overwrites the
        /// overlapping part of results.
        /// </summary>
        public void Subtraction(short[] results, short[] data, ToolStripProgressBar bar)
        {
            bar.Minimum = 0;
            bar.Maximum = (int)(_data.Length / _samples + 1);
            bar.Value = 0;

            double[] data1 = new double[_samples];
            double[] data2 = new double[_samples];

            for (uint i = 0; i < _data.Length - _samples; i += _samples)
            {
                Subtraction(data1, data2, results, _data, data, i, _samples, _srate, _pin, _calcwf);

                bar.Value += 1;
                bar.Invalidate();
                bar.ProgressBar.Refresh();
            }
            {
                uint i = (uint)(_data.Length - _samples);
                Subtraction(data1, data2, results, _data, data, i, _samples, _srate, _pin, _calcwf);
            }

            bar.Value += 1;
            bar.Invalidate();
        }
        /// <summary>
        /// Band-pass for one frame: bins ilow through ihigh are kept, the other bins up to N/4 are
        /// cleared with their mirrors, and the spectrum is inverted and written scaled by 2/N. Here
        /// n is N/2 and nh is N/4.
        /// </summary>
        public static void Extraction(double[] data, short[] results, short[] raws, uint index, uint samples, double pin, DgWindowFunction wfunc, uint ilow, uint ihigh)
        {
            uint i;
            uint n = (uint)(data.Length / 2);
            uint nh = n / 2;
            double gain = 2.0 / data.Length;

            TimesWindowFunc(data, raws, index, samples, pin, wfunc);
            RFFT(data, samples);

            for (i = 0; i < ilow; i++)
            {
                data[i] = 0;
                data[i + n] = 0;
                data[n - i - 1] = 0;
                data[n + n - i - 1] = 0;
            }
            for (i = ihigh+1; i < nh; i++)
            {
                data[i] = 0;
                data[i + n] = 0;
                data[n - i - 1] = 0;
                data[n + n - i - 1] = 0;
            }

            IRFFT(data, samples);

            for (i = 0; i < samples; i++)
            {
                results[i + index] = (short)(data[i] * gain);
            }
        }
        /// <summary>
        /// Band-passes the whole held signal into results, with flow and fhigh truncated to bins
        /// (bin = f * N / rate). It uses non-overlapping frames plus one frame aligned to the end.
        /// </summary>
        public void Extraction(short[] results, double flow, double fhigh, ToolStripProgressBar bar)
        {
            double r = (double)_samples / _srate;
            uint n = (uint)(r * flow);
            uint nn = (uint)(r * fhigh);

            bar.Minimum = 0;
            bar.Maximum = (int)(_data.Length / _samples + 1);
            bar.Value = 0;

            double[] data = new double[_samples];

            for (uint i = 0; i < _data.Length - _samples; i += _samples)
            {
                Extraction(data, results, _data, i, _samples, _pin, _calcwf, n, nn);

                bar.Value += 1;
                bar.Invalidate();
                bar.ProgressBar.Refresh();
            }
            {
                uint i = (uint)(_data.Length - _samples);
                Extraction(data, results, _data, i, _samples, _pin, _calcwf, n, nn);
            }

            bar.Value += 1;
            bar.Invalidate();
        }

        /// <summary>
        /// Merges two frames per bin. For each bin k in hbw .. N/4 - hbw - 1, the power of data1 is
        /// compared with data2's bins k-hbw through k+hbw-1, stopping at the first whose relative
        /// power difference is below threshold. The bin becomes the mean of both spectra, and it is
        /// cleared when the last difference checked exceeds threshold; other bins keep data1. The
        /// frame is then inverted, scaled and stretched to full scale by AdjustPowerLevel.
        /// </summary>
        public static void Extraction(double[] data1, double[] data2, short[] results, short[] raws1, short[] raws2, uint index, uint samples, uint hbw, double threshold, double pin, DgWindowFunction wfunc)
        {
            uint k;
            uint n = (uint)(data1.Length / 2);
            uint nh = n / 2;
            double gain = 2.0 / data1.Length;
            double power, maxpw = 0;

            TimesWindowFunc(data1, raws1, index, samples, pin, wfunc);
            TimesWindowFunc(data2, raws2, index, samples, pin, wfunc);

            RFFT(data1, samples);
            RFFT(data2, samples);

            for (k = hbw; k < nh-hbw; k++)
            {
                power = data1[k] * data1[k] + data1[k + n] * data1[k + n];

                for (long l = -(long)hbw; l < hbw; l++)
                {
                    // The relative difference uses data1's power as the base, data2's when data1's
                    // is not above EPS, and is 0 when both are tiny. Example: powers 100 and 90
                    // give 0.1, which matches for threshold 0.2.
                    maxpw = data2[k+l] * data2[k+l] + data2[k + n + l] * data2[k + n + l];
                    if (power > EPS)
                    {
                        maxpw = Math.Abs(power - maxpw) / power;
                    }
                    else if (maxpw > EPS)
                    {
                        maxpw = Math.Abs(power - maxpw) / maxpw;
                    }
                    else
                    {
                        maxpw = 0;
                    }

                    if (maxpw < threshold)
                    {
                        break;
                    }
                }

                // Averaging happens before the keep test, so a kept bin holds the mean of both
                // frames.
                data1[k] = (data1[k] + data2[k]) * 0.5;
                data1[k + n] = (data1[k + n] + data2[k + n]) * 0.5;
                data1[n - k - 1] = (data1[n - k - 1] + data2[n - k - 1]) * 0.5;
                data1[n + n - k - 1] = (data1[n + n - k - 1] + data2[n + n - k - 1]) * 0.5;

                if (maxpw > threshold)
                {
                    data1[k] *= 0;
                    data1[k + n] *= 0;
                    data1[n - k - 1] *= 0;
                    data1[n + n - k - 1] *= 0;
                }
            }

            IRFFT(data1, samples);

            for (k = 0; k < samples; k++)
            {
                results[k + index] = (short)(data1[k] * gain);
            }

            AdjustPowerLevel(results, index, samples);
        }
        /// <summary>
        /// Keeps the spectral peaks of the first frame that have a peak of similar power nearby in
        /// the second frame, and rebuilds the frame from them. Squared powers and peak flags for
        /// bins 0 .. N/4 - 1 go into pw1, pw2, peak1 and peak2. data2 is then reused as the output
        /// spectrum, and each kept peak brings along its falling slopes on both sides.
        /// </summary>
        public static void Extraction(bool[] peak1, bool[] peak2, double[] data1, double[] data2, double[] pw1, double[] pw2, short[] results, short[] raws1, short[] raws2, uint index, uint samples, uint hbw, double threshold, double pin, DgWindowFunction wfunc)
        {
            uint k;
            uint n = (uint)(data1.Length / 2);
            uint nh = n / 2;
            double gain = 2.0 / data1.Length;

            TimesWindowFunc(data1, raws1, index, samples, pin, wfunc);
            TimesWindowFunc(data2, raws2, index, samples, pin, wfunc);

            RFFT(data1, samples);
            RFFT(data2, samples);


            pw1[0] = data1[0] * data1[0] + data1[n] * data1[n];
            pw2[0] = data2[0] * data2[0] + data2[n] * data2[n];
            pw1[1] = data1[1] * data1[1] + data1[n + 1] * data1[n + 1];
            pw2[1] = data2[1] * data2[1] + data2[n + 1] * data2[n + 1];
            // flag1 and flag2 say that the current bin rises from its left neighbour. Bins 0 and
            // N/4 - 1 are never peaks.
            bool flag1 = pw1[0] < pw1[1];
            bool flag1t, flag2 = pw2[0] < pw2[1];

            peak1[0] = false;
            peak2[0] = false;
            peak1[nh - 1] = false;
            peak2[nh - 1] = false;

            for (k = 1; k < nh-1; k++)
            {
                pw1[k + 1] = data1[k + 1] * data1[k + 1] + data1[n + k + 1] * data1[n + k + 1];
                pw2[k + 1] = data2[k + 1] * data2[k + 1] + data2[n + k + 1] * data2[n + k + 1];
                flag1t = pw1[k] > pw1[k + 1];
                bool flag2t = pw2[k] > pw2[k + 1];

                // A peak is strictly above its right neighbour and rises from its left one
                // (strictly at bin 1, not lower after that), as in GetPeakIndices.
                peak1[k] = flag1 && flag1t;
                peak2[k] = flag2 && flag2t;

                flag1 = !flag1t;
                flag2 = !flag2t;
            }

            double power, maxpw;
            long l;

            for (k = 1; k < nh-1; k++)
            {
                if (peak1[k])
                {
                    power = pw1[k];
                    maxpw = double.MaxValue;
                    peak1[k] = false;
                    // Search offsets run from -min(k, hbw) up to hbw - 1 and are clipped at N/4.
                    // Example: hbw = 3 at k = 10 checks bins 7 through 12, and at k = 2 bins 0
                    // through 4.
                    if (k < hbw)
                    {
                        l = -(long)k;
                    }
                    else
                    {
                        l = -(long)hbw;
                    }
                    for (; l < hbw && k + l < nh; l++)
                    {
                        if (peak2[k + l])
                        {
                            maxpw = pw2[k + l];
                            // Uses the same relative power difference as the other Extraction
                            // overload; the first peak of data2 under threshold keeps peak1[k].
                            if (power > EPS)
                            {
                                maxpw = Math.Abs(power - maxpw) / power;
                            }
                            else if (maxpw > EPS)
                            {
                                maxpw = Math.Abs(power - maxpw) / maxpw;
                            }
                            else
                            {
                                maxpw = 0;
                            }

                            if (maxpw < threshold)
                            {
                                peak1[k] = true;
                                break;
                            }
                        }
                    }
                }

                // Only pw2 and peak2 are read in this pass, so data2 can be cleared bin by bin to
                // serve as the output.
                data2[k] = 0;
                data2[k + n] = 0;
                data2[n - k - 1] = 0;
                data2[n + n - k - 1] = 0;
            }
            // Bins 0 and N/4-1, which the search leaves out, are cleared with their mirrors too.
            data2[0] = data2[n] = data2[n - 1] = data2[n + n - 1] = 0;
            data2[nh - 1] = data2[n + nh - 1] = data2[nh] = data2[n + nh] = 0;
            for (k = 1; k < nh-1; k++)
            {
                if (peak1[k])
                {
                    data2[k] = data1[k];
                    data2[k + n] = data1[k + n];
                    data2[n - k - 1] = data1[n - k - 1];
                    data2[n + n - k - 1] = data1[n + n - k - 1];

                    // Copies the left slope while power keeps rising toward the peak, within EPS.
                    // It stops at bin 0 or at the first bin that is at least EPS higher than its
                    // right neighbour.
                    for (l = k - 1; l > -1 && pw1[l] < pw1[l + 1] + EPS; l--)
                    {
                        data2[l] = data1[l];
                        data2[l + n] = data1[l + n];
                        data2[n - l - 1] = data1[n - l - 1];
                        data2[n + n - l - 1] = data1[n + n - l - 1];
                    }

                    // Copies the right slope in the same way, up to the bin before N/4, stopping
                    // where power rises by EPS or more.
                    for (l = k + 1; l < nh && pw1[l - 1] + EPS > pw1[l]; l++)
                    {
                        data2[l] = data1[l];
                        data2[l + n] = data1[l + n];
                        data2[n - l - 1] = data1[n - l - 1];
                        data2[n + n - l - 1] = data1[n + n - l - 1];
                    }
                }
            }

            IRFFT(data2, samples);

            for (k = 0; k < samples; k++)
            {
                results[k + index] = (short)(data2[k] * gain);
            }
        }
        /// <summary>
        /// Runs the peak-matching Extraction over non-overlapping frames plus one frame aligned to
        /// the end, with the held signal as the first frame and data as the second. The work arrays
        /// are allocated once and reused for every frame.
        /// </summary>
        public void Extraction(short[] results, short[] data, uint hbw, double threshold, ToolStripProgressBar bar)
        {
            bar.Minimum = 0;
            bar.Maximum = (int)(_data.Length / _samples + 1);
            bar.Value = 0;

            double[] data1 = new double[_samples];
            double[] data2 = new double[_samples];
            double[] pw1 = new double[_samples / 2];
            double[] pw2 = new double[_samples / 2];
            bool[] peak1 = new bool[_samples];
            bool[] peak2 = new bool[_samples];

            for (uint i = 0; i < _data.Length - _samples; i += _samples)
            {
                Extraction(peak1, peak2, data1, data2, pw1, pw2, results, _data, data, i, _samples, hbw, threshold, _pin, _calcwf);

                bar.Value += 1;
                bar.Invalidate();
                bar.ProgressBar.Refresh();
            }
            {
                uint i = (uint)(_data.Length - _samples);
                Extraction(peak1, peak2, data1, data2, pw1, pw2, results, _data, data, i, _samples, hbw, threshold, _pin, _calcwf);
            }

            bar.Value += 1;
            bar.Invalidate();
        }
    }
}
