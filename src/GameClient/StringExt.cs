/*
 * Parses "a|b" strings into two numbers: "3|5" gives 3 and 5, and any parts after the second are
 * ignored.
 */
using System;
using System.Globalization;

namespace GameClient
{
    public static class StringExt
    {
        public static void TryGet2IntValue(this string str, out int a, out int b)
        {
            // A string without '|' or with non-numeric parts throws instead of reporting a
            // failure.
            string[] strs = str.Split('|');
            a = int.Parse(strs[0]);
            b = int.Parse(strs[1]);
        }

        public static void TryGet2FloatValue(this string str, out float a, out float b)
        {
            string[] strs = str.Split('|');
            // The tables write a point for the decimals, whatever the device's culture.
            a = float.Parse(strs[0], CultureInfo.InvariantCulture);
            b = float.Parse(strs[1], CultureInfo.InvariantCulture);
        }
    }
}
