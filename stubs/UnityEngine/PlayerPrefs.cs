// Stand-in for the game engine's saved preferences (UnityEngine), not the engine itself: ints and
// strings in memory, read from and written by Save to a plain text file, one key=value a line, at
// $PLAYERPREFS_FILE, else playerprefs.txt in the working directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(path) ? "playerprefs.txt" : path;
            }
        }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null) Load();
                return prefs;
            }
        }

        /// <summary>Reads the file again, as a program start does.</summary>
        public static void Load()
        {
            prefs = new Dictionary<string, string>();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Prefs.ContainsKey(key) && int.TryParse(Prefs[key], out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            return Prefs.ContainsKey(key) ? Prefs[key] : defaultValue;
        }

        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }

        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
