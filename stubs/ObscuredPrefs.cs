// Replacement for CodeStage Anti-Cheat Toolkit's ObscuredPrefs, which can't be had here: the same calls,
// with the values kept unobscured in one plain text file (key=value a line) that the host names.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        static string path;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>The save file, read when set; null keeps the values in memory only.</summary>
        public static string FilePath
        {
            get { return path; }
            set
            {
                path = value;
                values = path != null && File.Exists(path)
                    ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
        }

        /// <summary>A missing key reads as 0, 0f or false.</summary>
        public static int GetInt(string key)
        {
            values.TryGetValue(key, out var s);
            int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
            return value;
        }

        public static float GetFloat(string key)
        {
            values.TryGetValue(key, out var s);
            float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
            return value;
        }

        public static bool GetBool(string key) { return GetInt(key) == 1; }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetBool(string key, bool value) { SetInt(key, value ? 1 : 0); }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            if (values.TryGetValue(key, out var old) && old == value) return;
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
