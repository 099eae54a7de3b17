// Stand-in for the product's logging library Biss.Log.Producer, which no registry serves:
// it writes each line, with its level, to standard error.
using System;

namespace Biss.Log.Producer.Logging
{
    public static class Log
    {
        public static void LogInfo(string message) => Write("INFO", message);
        public static void LogWarning(string message) => Write("WARNING", message);
        public static void LogError(string message) => Write("ERROR", message);

        private static void Write(string level, string message)
        {
            Console.Error.WriteLine($"{DateTime.Now:HH:mm:ss} {level}: {message}");
        }
    }
}
