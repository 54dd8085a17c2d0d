// Stand-in for the Unity engine (not here): the player's saved preferences, kept in
// PlayerPrefs.json under Application.persistentDataPath and written on each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;

        private static string FilePath
        {
            get
            {
                return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }

                return s_Values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            int result;
            return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Ints are stored as their text in one map, so GetString reads a key set by SetInt and
            // GetInt parses a key set by SetString; Unity keeps each key's type apart.
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}
