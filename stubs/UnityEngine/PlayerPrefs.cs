// Stands in for UnityEngine.PlayerPrefs: saved settings kept in a text file, so progress outlives
// a run. The path comes from the PLAYERPREFS_PATH environment variable (default PlayerPrefs.txt in
// the working folder); the file is written on every change. One line per key: type, key, value,
// separated by tabs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_LoadedPath;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt"; }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v = Get(key);
            return v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object v = Get(key);
            return v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v = Get(key);
            return v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static void DeleteAll()
        {
            Load();
            s_Values.Clear();
            Save();
        }

        public static void Save()
        {
            Load();
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in s_Values)
            {
                string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
                string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(value)).Append('\n');
            }
            File.WriteAllText(s_LoadedPath, sb.ToString());
        }

        static object Get(string key)
        {
            Load();
            object v;
            return s_Values.TryGetValue(key, out v) ? v : null;
        }

        static void Set(string key, object value)
        {
            Load();
            s_Values[key] = value;
            // This stub writes the file on every Set, while Unity keeps changes in memory until
            // Save or quit.
            Save();
        }

        // Reads the file once, and again whenever the path changes.
        static void Load()
        {
            string path = FilePath;
            if (path == s_LoadedPath) return;
            s_LoadedPath = path;
            s_Values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]);
                string value = Unescape(parts[2]);
                if (parts[0] == "int") s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                else if (parts[0] == "float") s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                else s_Values[key] = value;
            }
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    c = n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
