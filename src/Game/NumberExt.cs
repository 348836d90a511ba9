/*
 * Formats a count of seconds as two-digit minutes and seconds: 125 gives "02:05" and 6000 gives
 * "100:00".
 */
using UnityEngine;

namespace Game
{
    public static class NumberExt
    {
        public static string IntToMinutesString(this int val)
        {
            int minutes = val / 60;
            int seconds = val % 60;

            return string.Format("{0:D2}:{1:D2}", minutes, seconds);
        }
    }
}
