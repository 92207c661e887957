// Stand-in for the engine's (Unity's) platform services: Input, Screen, Application, PlayerPrefs
// (kept in a file under persistentDataPath), Debug, Handheld, WWW (no request leaves this
// machine), AsyncOperation and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; }
        internal static bool mouseDownThisFrame;
        /// <summary>Keys held during the next frame; the host sets and clears it.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        /// <summary>
        /// Only button 0 is reported in this stub, from a flag set per frame, unlike Unity, which
        /// reports each mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDownThisFrame;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }
    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; }

        /// <summary>
        /// refreshRate is ignored in this stub, unlike Unity, which passes it on to the display.
        /// </summary>
        public static void SetResolution(int w, int h, bool full, int refreshRate)
        {
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Path.GetFullPath("data");
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
        public static bool runInBackground { get; set; }
        public static void Quit() { Engine.Print("quit"); Engine.quitRequested = true; }
        public static void OpenURL(string url) => Engine.Print("open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
    }

    public static class Handheld
    {
        public static void Vibrate() => Engine.Print("vibrate");
    }

    public sealed class HideInInspector : Attribute { }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static Dictionary<string, object> Values
        {
            get
            {
                string file = FilePath;
                if (values != null && loadedFrom == file) return values;
                values = new Dictionary<string, object>();
                loadedFrom = file;
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] p = line.Split('\t', 3);
                        if (p.Length < 3) continue;
                        values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                            : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                    }
                return values;
            }
        }

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static void Set(string key, object value)
        {
            Values[key] = value;
            // Every Set rewrites the whole file at once and no public Save is offered, unlike
            // Unity, which writes PlayerPrefs to disk on quit or on PlayerPrefs.Save.
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            var lines = new List<string>();
            foreach (var kv in values)
                lines.Add((kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" +
                    Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v is string s ? s : "";
    }

    /// <summary>A web request that never leaves this machine: it completes at once with an error.</summary>
    public sealed class WWW
    {
        public WWW(string url) { this.url = url; }
        public readonly string url;
        /// <summary>
        /// error is never null here, unlike Unity, where it is null once a request succeeds.
        /// </summary>
        public string error => "no request leaves this machine (" + url + ")";
    }

    /// <summary>A scene load; it ends with the frame, and with it the scene that waits on it.</summary>
    public class AsyncOperation
    {
        /// <summary>
        /// isDone stays false in this stub, unlike Unity, where it turns true once the scene has
        /// loaded.
        /// </summary>
        public bool isDone => false;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scene 2, the table, is rebuilt by the host at the end of the frame; 0 and 1 end the run.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.RequestScene(index);

        public static AsyncOperation LoadSceneAsync(int index)
        {
            Engine.RequestScene(index);
            return new AsyncOperation();
        }
    }
}
