// Stand-in for Unity's PlayerPrefs, kept in a plain text file whose path the environment variable
// UNITY_PLAYERPREFS names (unset: kept in memory only). The file is read at first use and written by
// Save; one value a line: "<int|float|string> <key>=<value>", e.g. "int coinbalance=50000".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public const string FileVariable = "UNITY_PLAYERPREFS";
        static Dictionary<string, object> stored;

        static Dictionary<string, object> Values
        {
            get
            {
                if (stored == null)
                    stored = Load(Environment.GetEnvironmentVariable(FileVariable));
                return stored;
            }
        }

        static Dictionary<string, object> Load(string path)
        {
            var values = new Dictionary<string, object>();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return values;
            foreach (var line in File.ReadAllLines(path))
            {
                int space = line.IndexOf(' '), equals = line.IndexOf('=');
                if (space < 0 || equals < space)
                    continue;
                string type = line.Substring(0, space), key = line.Substring(space + 1, equals - space - 1), text = line.Substring(equals + 1);
                if (type == "int")
                    values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                else if (type == "float")
                    values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                else if (type == "string")
                    values[key] = text;
            }
            return values;
        }

        public static void Save()
        {
            string path = Environment.GetEnvironmentVariable(FileVariable);
            // With UNITY_PLAYERPREFS unset, Save writes nothing and values last only while the
            // process runs; Unity's Save writes them to the platform's store.
            if (string.IsNullOrEmpty(path))
                return;
            File.WriteAllLines(path, Values.Select(pair =>
                (pair.Value is int ? "int " : pair.Value is float ? "float " : "string ") + pair.Key + "="
                + Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); }
    }
}
