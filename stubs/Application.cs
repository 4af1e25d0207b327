// Stand-in for the Unity engine's Application, Time and PlayerPrefs. Not a web player: page requests
// (ExternalEval/ExternalCall) are recorded for the host to print. PlayerPrefs are kept in memory and in
// a file that the host names; where that file can't be written, nothing is kept, as a browser that
// blocks storage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, WindowsWebPlayer, OSXWebPlayer }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static bool isWebPlayer => false;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string absoluteURL => "";
        /// <summary>What the page was asked, oldest first; the host prints and clears it.</summary>
        public static List<string> pageRequests = new List<string>();
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static float GetStreamProgressForLevel(int level) => 1;
        public static void ExternalEval(string script) => pageRequests.Add("eval " + script);
        public static void ExternalCall(string function, params object[] args) => pageRequests.Add("call " + function + "(" + string.Join(", ", args) + ")");
        public static void Quit() { PlayerPrefs.Save(); Engine.quit = true; }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime => 1f / 60;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;
        static bool writable;

        /// <summary>Loads the prefs from a file (one key=value a line, values escaped); keeps nothing if it can't be written.</summary>
        public static void Open(string path)
        {
            file = path; values.Clear();
            try
            {
                if (File.Exists(path))
                    foreach (string l in File.ReadAllLines(path)) { int i = l.IndexOf('='); if (i > 0) values[Uri.UnescapeDataString(l.Substring(0, i))] = Uri.UnescapeDataString(l.Substring(i + 1)); }
                File.AppendAllText(path, "");
                writable = true;
            }
            catch (Exception) { writable = false; values.Clear(); }
        }
        public static void SetString(string key, string value) { if (writable) values[key] = value ?? ""; }
        public static string GetString(string key) => values.TryGetValue(key, out string v) ? v : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
        public static void Save()
        {
            if (writable) File.WriteAllLines(file, values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
        }
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}
