// Stand-in for the Unity engine (UnityEngine): Application, Debug and LogType. Plain: the log goes to standard output and to one callback.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static LogCallback logCallback;

        public static string persistentDataPath => Host.PersistentDataPath;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        public static void Quit() => Host.QuitRequested = true;

        // One handler: a new one replaces the last, null clears it.
        public static void RegisterLogCallback(LogCallback handler) => logCallback = handler;
    }

    public static class Debug
    {
        public static void Log(object message) => Emit(message == null ? "Null" : message.ToString(), "", LogType.Log);

        // Prints the line, then hands it to the log callback; a throwing callback is kept, not re-logged.
        internal static void Emit(string condition, string stackTrace, LogType type)
        {
            Console.WriteLine(condition);
            Application.LogCallback handler = Application.logCallback;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Host.Exceptions.Add(e);
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
