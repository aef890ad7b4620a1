// Stand-in for Unity's PlayerPrefs: ints, floats and strings kept in one JSON file under
// Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        static void Write() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }

        static T Get<T>(Dictionary<string, T> values, string key, T defaultValue)
        {
            T value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        static void Set<T>(Dictionary<string, T> values, string key, T value)
        {
            Data.Ints.Remove(key);
            Data.Floats.Remove(key);
            Data.Strings.Remove(key);
            values[key] = value;
            // The file is rewritten on every Set, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            Write();
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(Data.Ints, key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(Data.Floats, key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(Data.Strings, key, defaultValue); }
        public static void SetInt(string key, int value) { Set(Data.Ints, key, value); }
        public static void SetFloat(string key, float value) { Set(Data.Floats, key, value); }
        public static void SetString(string key, string value) { Set(Data.Strings, key, value); }
        public static bool HasKey(string key) { return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key); }

        /// <summary>Every key and value, for the host's "prefs" command.</summary>
        public static IEnumerable<string> Dump()
        {
            return Data.Ints.Select(p => p.Key + " = " + p.Value)
                .Concat(Data.Floats.Select(p => p.Key + " = " + p.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
                .Concat(Data.Strings.Select(p => p.Key + " = \"" + p.Value + "\""))
                .OrderBy(line => line, System.StringComparer.Ordinal);
        }
    }
}
