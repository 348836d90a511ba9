// Stand-in for the XPlugin.Security plug-in: AnitiCheatValue.cint, an int kept masked in memory.
using System;
using System.Threading;

namespace XPlugin.Security
{
    public static class AnitiCheatValue
    {
        static int maskSeed = Environment.TickCount;

        static int NextMask()
        {
            // A cheap per-instance mask (Weyl sequence step, then mixed); never needs to be secret.
            uint x = (uint)Interlocked.Add(ref maskSeed, unchecked((int)0x9E3779B9));
            x ^= x >> 16;
            x *= 0x7FEB352D;
            x ^= x >> 15;
            return unchecked((int)x);
        }

#pragma warning disable CS8981 // the plug-in's own lower-case type name
        /// <summary>
        /// Behaves as an int: implicit conversions both ways (so arithmetic, comparisons, ++ and --
        /// work through int), equality and hash by value, ToString gives the decimal number.
        /// The value is kept XORed with a per-instance random mask. default(cint) is 0.
        /// </summary>
        public struct cint : IEquatable<cint>
#pragma warning restore CS8981
        {
            readonly int mask;
            readonly int masked;

            public cint(int value)
            {
                mask = NextMask();
                masked = value ^ mask;
            }

            int Value
            {
                get
                {
                    return masked ^ mask;
                }
            }

            public static implicit operator cint(int value)
            {
                return new cint(value);
            }

            public static implicit operator int(cint value)
            {
                return value.Value;
            }

            public bool Equals(cint other)
            {
                return Value == other.Value;
            }

            public override bool Equals(object obj)
            {
                return obj is cint && Equals((cint)obj);
            }

            public override int GetHashCode()
            {
                return Value.GetHashCode();
            }

            public override string ToString()
            {
                return Value.ToString();
            }
        }
    }
}
