// Stand-in for the Unity engine (UnityEngine): Time, advanced by the PlayerLoop, and Debug, whose
// messages are kept for the host to read (Debug.Logs) and shown on the console when it asks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float frameTime, frameDelta;
        internal static bool inFixed;

        public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }
        public static float time { get { return inFixed ? fixedTime : frameTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float realSeconds)
        {
            frameCount++;
            unscaledDeltaTime = realSeconds;
            realtimeSinceStartup += realSeconds;
            // Not clamped, unlike Unity, which caps deltaTime at Time.maximumDeltaTime, so a long
            // real frame here gives an equally long scaled step.
            frameDelta = realSeconds * timeScale;
            frameTime += frameDelta;
        }

        internal static void Reset()
        {
            frameTime = frameDelta = unscaledDeltaTime = realtimeSinceStartup = fixedTime = 0f;
            frameCount = 0;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            inFixed = false;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        // Every message the game logged, as "Log: ...", "Warning: ...", "Error: ..." or "Exception: ...".
        public static readonly List<string> Logs = new List<string>();
        public static event Action<LogType, string> Logged;
        public static bool ToConsole { get; set; }

        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context object is ignored, unlike Unity, which uses it to select the object in the
        /// editor; the other overloads with a context do the same.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string line = type + ": " + text;
            Logs.Add(line);
            if (ToConsole) Console.WriteLine(line);
            Logged?.Invoke(type, text);
        }

        internal static void Clear() { Logs.Clear(); }
    }
}
