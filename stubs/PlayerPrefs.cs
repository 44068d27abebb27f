// Stand-in for Unity's PlayerPrefs: ints and strings kept in a small file, so that they survive a restart
// as they do on a phone. The host may point `path` elsewhere; tests use a fresh file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PropertyTrading", "playerprefs.txt");
        static Dictionary<string, object> values;

        public static string path
        {
            get => file;
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (string[] line in File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')) : new string[0][])
                        values[line[0]] = line[1] == "i" ? int.Parse(line[2]) : line[2].Replace("\\n", "\n");
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            if (Values.TryGetValue(key, out object old) && old.Equals(value))
                return;
            Values[key] = value;
            // Each change is written to the file at once here, while Unity keeps changes in memory
            // until Save is called or the application quits.
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
            File.WriteAllLines(file, Values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : "s") + "\t" + kv.Value.ToString().Replace("\n", "\\n").Replace("\t", " ")));
        }
    }
}
