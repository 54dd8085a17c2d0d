// Stand-in for the Game Framework's log (the framework's core library is not here): it writes
// each line to standard output with its level.
using System;

namespace GameFramework
{
    /// <summary>
    /// The framework's log. Each message is a format string and its arguments.
    /// </summary>
    public static class Log
    {
        public static void Info(object message, params object[] args)
        {
            Write(LogLevel.Info, message, args);
        }

        public static void Warning(object message, params object[] args)
        {
            Write(LogLevel.Warning, message, args);
        }

        public static void Error(object message, params object[] args)
        {
            Write(LogLevel.Error, message, args);
        }

        public static void Fatal(object message, params object[] args)
        {
            Write(LogLevel.Fatal, message, args);
        }

        private static void Write(LogLevel level, object message, object[] args)
        {
            string text = message == null ? "null" : message.ToString();
            if (args != null && args.Length > 0)
            {
                text = string.Format(text, args);
            }

            Console.WriteLine("[{0}] {1}", level, text);
        }
    }
}
