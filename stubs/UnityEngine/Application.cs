// Stand-in of the Unity engine: Application, logging, Time, Input, SystemInfo, QualitySettings. Plain replacement written from the program's callers.
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Log,
        Exception
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        LinuxPlayer
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static string dataPath { get; internal set; } = Path.Combine(Directory.GetCurrentDirectory(), "Assets");

        public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "unity-persistent");

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        public static RuntimePlatform platform
        {
            // This stub always returns LinuxPlayer, whereas Unity reports the platform actually
            // running.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void Quit()
        {
            // This stub only sets a host flag; Unity's Quit closes the player.
            PlayerHost.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // This stub only records the URL and does not open it as Unity does.
            PlayerHost.OpenedUrls.Add(url);
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            try
            {
                logMessageReceived?.Invoke(condition, stackTrace ?? "", type);
            }
            catch (Exception)
            {
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // This stub only raises logMessageReceived; Unity also writes the message to the
            // console and the player log.
            Application.Log(message?.ToString(), new StackTrace(1).ToString(), LogType.Log);
        }

        public static void LogError(object message)
        {
            Application.Log(message?.ToString(), new StackTrace(1).ToString(), LogType.Error);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can read as pressed in this stub; Unity also reports buttons 1 and 2.
            return button == 0 && PlayerHost.mouseDown;
        }
    }

    public static class SystemInfo
    {
        public static int graphicsMemorySize
        {
            get { return PlayerHost.graphicsMemorySize; }
        }

        public static int processorCount
        {
            get { return PlayerHost.processorCount ?? Environment.ProcessorCount; }
        }

        public static int processorFrequency
        {
            get { return PlayerHost.processorFrequency ?? MachineFrequency(); }
        }

        static int MachineFrequency()
        {
            try
            {
                const string maxFreq = "/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq";
                if (File.Exists(maxFreq))
                {
                    return (int)(long.Parse(File.ReadAllText(maxFreq).Trim()) / 1000);
                }
                Match m = Regex.Match(File.ReadAllText("/proc/cpuinfo"), @"cpu MHz\s*:\s*([0-9.]+)");
                return m.Success ? (int)double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    public static class QualitySettings
    {
        static readonly string[] levelNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = 5;

        public static int antiAliasing { get; set; }

        public static int masterTextureLimit { get; set; }

        public static string[] names
        {
            get { return (string[])levelNames.Clone(); }
        }

        public static void SetQualityLevel(int index)
        {
            level = Math.Clamp(index, 0, levelNames.Length - 1);
        }

        public static int GetQualityLevel()
        {
            return level;
        }

        internal static void Reset()
        {
            level = 5;
            antiAliasing = 0;
            masterTextureLimit = 0;
        }
    }
}
