// Stand-in for UnityEngine's PlayerPrefs (no Unity here): typed key/values kept in persistentDataPath/playerprefs.txt, written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static readonly object gate = new object();
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static void Ensure()
        {
            if (loadedFrom == FilePath) return;
            Reload();
        }

        // One line per key: type letter (i/f/s), tab, key, tab, value; tabs, newlines and backslashes escaped.
        internal static void Reload()
        {
            lock (gate)
            {
                values.Clear();
                loadedFrom = FilePath;
                if (!File.Exists(loadedFrom)) return;
                foreach (string line in File.ReadAllLines(loadedFrom, Encoding.UTF8))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Unescape(p[1]), v = Unescape(p[2]);
                    if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                    else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                    else values[key] = v;
                }
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else b.Append(s[i]);
            }
            return b.ToString();
        }

        public static void Save()
        {
            lock (gate)
            {
                Ensure();
                StringBuilder b = new StringBuilder();
                foreach (var kv in values)
                {
                    string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                    string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                    b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
                }
                File.WriteAllText(loadedFrom, b.ToString(), new UTF8Encoding(false));
            }
        }

        static void Set(string key, object value)
        {
            lock (gate)
            {
                Ensure();
                values[key] = value;
                // Each set writes the file at once. Unity keeps changes in memory until Save is
                // called or the application quits.
                Save();
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            lock (gate)
            {
                Ensure();
                return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static bool HasKey(string key)
        {
            lock (gate) { Ensure(); return values.ContainsKey(key); }
        }

        public static void DeleteKey(string key)
        {
            // A removed key is also written out at once, unlike Unity.
            lock (gate) { Ensure(); if (values.Remove(key)) Save(); }
        }
    }
}
