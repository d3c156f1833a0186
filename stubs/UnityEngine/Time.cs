// Stands in for the Unity engine: frame time, advanced by EngineLoop.
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// Frame times are plain properties with internal setters, while real time reads a stopwatch
    /// that Restart zeroes.
    /// </summary>
    public static class Time
    {
        static readonly Stopwatch Clock = Stopwatch.StartNew();
        static float _timeScale = 1f;

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
        // Since the player started: EngineLoop.Reset starts it again.
        public static float realtimeSinceStartup { get { return (float)Clock.Elapsed.TotalSeconds; } }

        internal static void Restart()
        {
            Clock.Restart();
        }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value < 0f ? 0f : value; }
        }
    }
}
