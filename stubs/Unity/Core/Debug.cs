// Stand-in for UnityEngine.Debug (Unity engine): log messages go to standard error.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Writes each message as one line to standard error; the level becomes a text prefix, where
    /// Unity keeps it as a log type, and any context object is dropped.
    /// </summary>
    public static class Debug
    {
        static readonly object s_Lock = new object();

        static void Write(string level, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (s_Lock)
                Console.Error.WriteLine(level == null ? text : level + ": " + text);
        }

        public static void Log(object message) { Write(null, message); }
        public static void Log(object message, Object context) { Write(null, message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogWarning(object message, Object context) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogError(object message, Object context) { Write("Error", message); }
        public static void LogException(Exception exception) { Write("Exception", exception); }
        public static void LogException(Exception exception, Object context) { Write("Exception", exception); }
        public static void LogFormat(string format, params object[] args) { Write(null, string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning", string.Format(format, args)); }

        // Drawing debug lines is only visible in the editor: nothing to show here.
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }
}
