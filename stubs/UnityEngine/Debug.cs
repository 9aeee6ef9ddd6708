// Stand-in for UnityEngine's Debug (the Unity engine can't be had here): log lines go to standard error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Always true here; Unity gives true only in the Editor or a development build.
        /// </summary>
        public static bool isDebugBuild => true;
        static void Write(string kind, object message) => Console.Error.WriteLine(kind + message);
        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogException(Exception exception) => Write("Exception: ", exception);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
    }
}
