// Stand-in for the Unity engine: Debug. Log/LogWarning/LogError/LogException/Assert write to the console
// (messages to standard output, warnings and errors to standard error, with the kind in front) and are passed
// to Application.logMessageReceived. Drawing calls do nothing. isDebugBuild is false, as in a release build.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        #region Properties
        public static bool isDebugBuild
        {
            get { return false; }
        }
        #endregion

        #region Logging
        public static void Log(object message)
        {
            Write(LogType.Log, message, null);
        }

        public static void Log(object message, Object context)
        {
            Write(LogType.Log, message, context);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write(LogType.Log, string.Format(format, args), null);
        }

        public static void LogWarning(object message)
        {
            Write(LogType.Warning, message, null);
        }

        public static void LogWarning(object message, Object context)
        {
            Write(LogType.Warning, message, context);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Write(LogType.Warning, string.Format(format, args), null);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message, null);
        }

        public static void LogError(object message, Object context)
        {
            Write(LogType.Error, message, context);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write(LogType.Error, string.Format(format, args), null);
        }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception, null);
        }

        public static void LogException(Exception exception, Object context)
        {
            Write(LogType.Exception, exception, context);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                Write(LogType.Assert, "Assertion failed", null);
            }
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
            {
                Write(LogType.Assert, message, null);
            }
        }

        private static void Write(LogType type, object message, Object context)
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

        #region Drawing
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true)
        {
        }

        public static void Break()
        {
        }
        #endregion
    }
}
