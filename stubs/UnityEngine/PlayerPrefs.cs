// Stands in for the Unity engine: preferences kept in a file (playerprefs.json in EngineLoop.DataFolder),
// written by Save and when the application quits.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store _store;
        static string _file;

        static Store Prefs
        {
            get
            {
                string file = Path.Combine(EngineLoop.DataFolder, "playerprefs.json");
                // The store is read again whenever EngineLoop.DataFolder names another file, so
                // values not saved are dropped; Unity keeps one store for the application.
                if (_store == null || file != _file)
                {
                    _file = file;
                    _store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
                }
                return _store;
            }
        }

        public static void SetInt(string key, int value) { DeleteKey(key); Prefs.Ints[key] = value; }
        public static void SetFloat(string key, float value) { DeleteKey(key); Prefs.Floats[key] = value; }
        public static void SetString(string key, string value) { DeleteKey(key); Prefs.Strings[key] = value; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int v; return Prefs.Ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { float v; return Prefs.Floats.TryGetValue(key, out v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return Prefs.Strings.TryGetValue(key, out v) ? v : defaultValue; }

        public static bool HasKey(string key) { return Prefs.Ints.ContainsKey(key) || Prefs.Floats.ContainsKey(key) || Prefs.Strings.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            Prefs.Ints.Remove(key);
            Prefs.Floats.Remove(key);
            Prefs.Strings.Remove(key);
        }

        public static void DeleteAll() { _store = new Store(); }

        public static void Save()
        {
            Store prefs = Prefs;
            Directory.CreateDirectory(EngineLoop.DataFolder);
            File.WriteAllText(_file, JsonSerializer.Serialize(prefs));
        }
    }
}
