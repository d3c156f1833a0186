// Stands in for the Unity engine: the log, written to the console, and the log event.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        // A development player when the stand-in is built in Debug.
#if DEBUG
        public static bool isDebugBuild { get { return true; } }
#else
        public static bool isDebugBuild { get { return false; } }
#endif

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }

        // Pauses a debugger if one is attached.
        public static void DebugBreak() { if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break(); }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string stackTrace = message is Exception ? ((Exception)message).StackTrace ?? "" : Environment.StackTrace;
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.Error.WriteLine(type + ": " + text);
            Application.RaiseLog(text, stackTrace, type);
        }
    }
}
