// Stand-in for UnityEngine.PlayerPrefs: int/float/string values kept in <persistentDataPath>/playerprefs.txt,
// one "type<TAB>key<TAB>value" line per key (backslash escapes), loaded lazily and rewritten on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Every getter and setter goes through the Values cache. That cache is bound to the
    /// persistentDataPath it was read from, and it reloads the file after Reset or whenever that
    /// path changes. Save writes the whole dictionary to a .tmp file and then moves it over the
    /// real one. A value stored as one type reads as the default through the other getters, as in
    /// Unity.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, object> _values;
        static string _loadedFrom;

        static PlayerPrefs() { Engine.Resetting += Reset; }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string val = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture)
                    : kv.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : (string)kv.Value;
                sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(val)).Append('\n');
            }
            Directory.CreateDirectory(_loadedFrom);
            string path = Path.Combine(_loadedFrom, FileName), tmp = path + ".tmp";
            File.WriteAllText(tmp, sb.ToString());
            File.Move(tmp, path, true);
        }

        // Drops the cache; the next access reads the file again.
        public static void Reset() { _values = null; _loadedFrom = null; }

        static void Set(string key, object value) { Values[key] = value; Save(); }

        static Dictionary<string, object> Values
        {
            get
            {
                string dir = Application.persistentDataPath;
                if (_values != null && _loadedFrom == dir) return _values;
                _values = new Dictionary<string, object>();
                _loadedFrom = dir;
                string path = Path.Combine(dir, FileName);
                if (!File.Exists(path)) return _values;
                foreach (var line in File.ReadAllLines(path))
                {
                    var parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    string key = Unescape(parts[1]), val = Unescape(parts[2]);
                    switch (parts[0])
                    {
                        case "i": if (int.TryParse(val, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) _values[key] = i; break;
                        case "f": if (float.TryParse(val, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) _values[key] = f; break;
                        case "s": _values[key] = val; break;
                    }
                }
                return _values;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
