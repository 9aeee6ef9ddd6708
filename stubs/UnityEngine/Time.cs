// Stand-in for UnityEngine.Time (the Unity engine can't be had here): the clock advanced by EngineLoop.Step;
// time and deltaTime are scaled by timeScale, the unscaled values and realtimeSinceStartup are not.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
