// Stands in for the Unity engine: the profiler's sample markers (no profiler runs here) and an exception of the engine.
using System;

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static void BeginSample(string name) { }
        public static void EndSample() { }
    }
}

namespace UnityEngine
{
    public class MissingComponentException : Exception
    {
        public MissingComponentException(string message) : base(message) { }
    }
}
