// Stand-in for Unity's Random (engine static class): seedable pseudo-random numbers (Unity's own sequences are not reproduced).

namespace UnityEngine
{
    public static class Random
    {
        private static int s_Seed;
        private static System.Random s_Random = new System.Random(0);

        // Setting the seed restarts the sequence; the getter returns the last seed set (0 at start).
        public static int seed
        {
            get { return s_Seed; }
            set
            {
                s_Seed = value;
                s_Random = new System.Random(value);
            }
        }

        // 0..1, both ends included.
        public static float value
        {
            get { return (float)(s_Random.Next(0, 16777217) / 16777216.0); }
        }

        // min..max, both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // min..max-1; min when max <= min.
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return s_Random.Next(min, max);
        }
    }
}
