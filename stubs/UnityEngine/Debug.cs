// Stand-in for the Unity engine (not here): the console log, written to standard output.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Each message is printed to standard output as "[type] message" rather than to Unity's
    /// console, and clearing logEnabled silences every call.
    /// </summary>
    public static class Debug
    {
        private static readonly Logger s_Logger = new Logger();

        public static Logger logger
        {
            get
            {
                return s_Logger;
            }
        }

        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception", exception);
        }

        private static void Write(string type, object message)
        {
            if (s_Logger.logEnabled)
            {
                Console.WriteLine("[{0}] {1}", type, message);
            }
        }
    }

    /// <summary>
    /// The log's switch.
    /// </summary>
    public class Logger
    {
        public bool logEnabled = true;
    }
}
