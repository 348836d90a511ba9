// Stand-in for Unity's Time: scaled and unscaled clocks advanced by the engine loop's frames.
namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta;
        static float unscaledDelta;
        internal static bool inFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : frameDelta; }
        }

        public static float unscaledDeltaTime
        {
            get { return unscaledDelta; }
        }

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDelta = dt;
            frameDelta = dt * timeScale;
            time += frameDelta;
            unscaledTime += dt;
            // Advances by each frame's step rather than by a real clock as in Unity, so it follows
            // the simulated frames.
            realtimeSinceStartup += dt;
        }

        internal static void Reset()
        {
            frameDelta = unscaledDelta = 0;
            time = unscaledTime = realtimeSinceStartup = 0;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
        }
    }
}
