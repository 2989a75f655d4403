// Stand-in for the Unity engine's UnityEngine.Time: frame clock advanced by the frame loop in fixed steps of 1/30 s, so runs repeat exactly.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameStep = 1f / 30f;
        static float scale = 1f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static int renderedFrameCount { get { return frameCount; } }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

        internal static void BeginFrame()
        {
            frameCount++;
            unscaledDeltaTime = FrameStep;
            deltaTime = FrameStep * scale;
            time += deltaTime;
            realtimeSinceStartup += FrameStep;
        }
    }
}
