/*
 * Declares enums for wave playback states and window function kinds.
 */
namespace Zaltero
{
    enum WaveModes
    {
        Playing,Recording,Paused,Stoped
    }
    enum WindowFunctions
    {
        Rectangular, Hann, Hamming
    }
}
