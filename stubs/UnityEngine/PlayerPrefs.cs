// Stand-in for the Unity engine: PlayerPrefs. Save writes every key to PlayerPrefs.json in the working
// directory and the first read loads that file, so values outlive the process as on a device.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        private class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
        }

        private static Store store;

        private static Store Values
        {
            get
            {
                if (store == null)
                {
                    store = File.Exists(FileName) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FileName)) : new Store();
                }
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Values.Ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values.Ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.Ints.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            store = new Store();
        }

        public static void Save()
        {
            File.WriteAllText(FileName, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }
}
