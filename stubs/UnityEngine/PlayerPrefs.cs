// Stand-in for the Unity engine: PlayerPrefs, small saved settings (int, float, string by key) kept in the
// JSON file persistentDataPath/PlayerPrefs.json. Every change is written at once (Save writes too), so values
// live across runs; the file is read again when persistentDataPath changes (a test may point
// CARDGAME_HOME at its own folder). A key holds one value: setting it with another type replaces it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>The file's layout: one map per value type.</summary>
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        #region Fields
        private static readonly object s_lock = new object();
        private static Store s_store;
        private static string s_loadedPath;
        #endregion

        #region Get
        public static int GetInt(string key, int defaultValue)
        {
            lock (s_lock)
            {
                int value;
                return Current().ints.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public static float GetFloat(string key, float defaultValue)
        {
            lock (s_lock)
            {
                float value;
                return Current().floats.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }

        public static string GetString(string key, string defaultValue)
        {
            lock (s_lock)
            {
                string value;
                return Current().strings.TryGetValue(key, out value) ? value : defaultValue;
            }
        }

        public static bool HasKey(string key)
        {
            lock (s_lock)
            {
                Store store = Current();
                return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key);
            }
        }
        #endregion

        #region Set
        public static void SetInt(string key, int value)
        {
            lock (s_lock)
            {
                Store store = RemoveEverywhere(key);
                store.ints[key] = value;
                Write(store);
            }
        }

        public static void SetFloat(string key, float value)
        {
            lock (s_lock)
            {
                Store store = RemoveEverywhere(key);
                store.floats[key] = value;
                Write(store);
            }
        }

        public static void SetString(string key, string value)
        {
            lock (s_lock)
            {
                Store store = RemoveEverywhere(key);
                store.strings[key] = value ?? string.Empty;
                Write(store);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (s_lock)
            {
                Write(RemoveEverywhere(key));
            }
        }

        public static void Save()
        {
            lock (s_lock)
            {
                Write(Current());
            }
        }
        #endregion

        #region File
        private static string FilePath()
        {
            return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        }

        /// <summary>The values of the current persistentDataPath, read from its file the first time.</summary>
        private static Store Current()
        {
            string path = FilePath();
            if (s_store != null && s_loadedPath == path)
            {
                return s_store;
            }
            s_loadedPath = path;
            s_store = new Store();
            if (File.Exists(path))
            {
                try
                {
                    s_store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) ?? new Store();
                }
                catch (JsonException e)
                {
                    Console.Error.WriteLine("[PlayerPrefs] " + path + " is not valid JSON, starting empty: " + e.Message);
                }
            }
            return s_store;
        }

        private static Store RemoveEverywhere(string key)
        {
            Store store = Current();
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
            return store;
        }

        private static void Write(Store store)
        {
            string path = FilePath();
            // Programs started on one folder each write through their own temporary file.
            string temp = path + "." + Environment.ProcessId + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
            File.Move(temp, path, true);
        }
        #endregion
    }
}
