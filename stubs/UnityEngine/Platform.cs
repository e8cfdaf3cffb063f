// Stand-in for the Unity engine (not the engine itself): log, saved preferences and device settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Kept in a plain file, one "key value" line each, so values last between runs. The file is
    /// FilePath: the PLAYERPREFS_FILE environment variable, else playerprefs.txt in the current folder.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        private static Dictionary<string, string> values;

        public static string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                values = null;
            }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = !File.Exists(filePath) ? new Dictionary<string, string>() : File.ReadAllLines(filePath)
                        .Select(line => line.Split(' '))
                        .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair[1]));
                }

                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            int result;
            // Ints and strings share one text store, so a string saved as "5" reads back as 5
            // here; Unity keeps each key's type and gives defaultValue for a key of another type.
            return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? string.Empty;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Values reach the file only through Save here; Unity also writes them when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(filePath, Values.Select(pair => Uri.EscapeDataString(pair.Key) + " " + Uri.EscapeDataString(pair.Value)));
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.MachineName; }
        }
    }
}
