// Stand-in for Unity's Screen: a fixed-size screen.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Writable fixed values; Unity's are read-only.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;

        public static Resolution currentResolution
        {
            get { return new Resolution { width = width, height = height }; }
        }
    }
}
