// Stand-in for the Unity engine's small runtime services that the project calls: Resources,
// Screen, Time, Debug, WWW and SystemInfo.
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// This empty body frees nothing, whereas Unity's UnloadUnusedAssets unloads unreferenced
        /// assets and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float time { get { return Engine.time; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("warning: " + message);
        }
    }

    public static class WWW
    {
        // URL-encodes with "+" for spaces.
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }
}
