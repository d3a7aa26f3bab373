// Stand-in for UnityEngine.PlayerPrefs (Unity is not available here): kept in memory; Save writes the file that
// the host named, which the next run reads.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Host side: forgets every value, then reads the file if there is one.</summary>
        public static void Use(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var part = line.Split('\t');
                // Unlike Unity's platform store, each line holds key, type letter i, f or s, and
                // value, split by tabs and read in invariant culture.
                if (part[1] == "i") values[part[0]] = int.Parse(part[2], CultureInfo.InvariantCulture);
                else if (part[1] == "f") values[part[0]] = float.Parse(part[2], CultureInfo.InvariantCulture);
                else values[part[0]] = part[2];
            }
        }

        public static void Save()
        {
            // With no file given to Use, Save writes nothing, while Unity always writes to its own
            // store.
            if (file == null) return;
            var lines = new List<string>();
            foreach (var pair in values)
            {
                string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
                lines.Add(pair.Key + "\t" + type + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
            }
            File.WriteAllLines(file, lines);
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
    }
}
