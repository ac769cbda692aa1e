// Stand-in for the Unity engine: Debug. Log/LogWarning/LogError/LogException write to the console
// (messages to standard output, warnings and errors to standard error, with the kind in front) and are passed
// to Application.logMessageReceived. isDebugBuild is false, as in a release build, unless the start runs as a
// development build (its --development argument sets it before the game's first script runs).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        #region Properties
        public static bool isDebugBuild { get; set; }
        #endregion

        #region Logging
        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception);
        }

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string stackTrace = string.Empty;
            Exception exception = message as Exception;
            if (exception != null)
            {
                text = exception.GetType().Name + ": " + exception.Message;
                stackTrace = exception.StackTrace ?? string.Empty;
            }
            if (type == LogType.Log)
            {
                Console.Out.WriteLine(text);
            }
            else
            {
                Console.Error.WriteLine("[" + type + "] " + text + (stackTrace.Length > 0 ? Environment.NewLine + stackTrace : string.Empty));
            }
            Application.RaiseLogMessage(text, stackTrace, type);
        }
        #endregion
    }
}
