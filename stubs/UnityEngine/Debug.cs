// Stands in for UnityEngine.Debug: each message is one line on Console.Out, where tests read it.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            Log(message);
        }

        public static void LogError(object message)
        {
            Log(message);
        }

        // One line on Console.Out; the stack trace goes to Console.Error.
        public static void LogException(Exception exception)
        {
            Log(exception.GetType().FullName + ": " + exception.Message);
            Console.Error.WriteLine(exception);
        }
    }
}
