// Stand-in for UnityEngine's Time (no Unity here): a clock that Engine.Frame advances by a fixed 1/30 s per frame.
namespace UnityEngine
{
    public static class Time
    {
        internal const float Step = 1f / 30f;
        internal static double scaledTime, unscaled, levelLoad;
        internal static int frames;
        static float scale = 1f;

        /// <summary>
        /// A fixed step scaled by timeScale. Unity measures the real frame time.
        /// </summary>
        public static float deltaTime { get { return Step * scale; } }
        public static float unscaledDeltaTime { get { return Step; } }
        public static float fixedDeltaTime { get; set; } = Step;
        public static float time { get { return (float)scaledTime; } }
        public static float realtimeSinceStartup { get { return (float)unscaled; } }
        public static int frameCount { get { return frames; } }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

        internal static void Reset()
        {
            scaledTime = unscaled = levelLoad = 0;
            frames = 0;
            scale = 1f;
            fixedDeltaTime = Step;
        }

        internal static void Advance()
        {
            frames++;
            unscaled += Step;
            scaledTime += deltaTime;
        }
    }
}
