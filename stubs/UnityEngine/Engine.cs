// Stand-in for the Unity engine's services (Time, Random, Input, PlayerPrefs, Application,
// SceneManager, Debug, Screen, Handheld) and for the phone's sign-in service behind Social:
// only what the game's scripts call. What a device would do is printed as one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static float value => (float)random.NextDouble();
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Key up reads the same set as key down, so it is true in the frame a key is pressed,
        /// unlike Unity, where it is true in the frame the key is released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => down.Contains(key);
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        /// <summary>
        /// Saving does nothing, and values live only in memory until Host.Reset clears them, unlike
        /// Unity, which writes them to the device's storage.
        /// </summary>
        public static void Save() { }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = System.IO.Directory.CreateTempSubdirectory("game").FullName;
        public static string loadedLevelName => Host.sceneName;
        public static int loadedLevel => Host.sceneIndex;

        public static void LoadLevel(string name) => Host.pending = name;
        public static void LoadLevel(int index) => Host.pending = Host.scenes[index];
        public static void Quit() => Console.WriteLine("[device] the app closes");
        public static void OpenURL(string url) => Console.WriteLine("[device] opens " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) =>
            Console.WriteLine("[device] plays the movie " + path);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    /// <summary>The sign-in stand-in: signing in succeeds unless a test's TestSetSignInFails says
    /// otherwise, and reports are kept and printed.</summary>
    public static class Social
    {
        internal static bool signInFails;
        public static LocalUser localUser { get; private set; } = new LocalUser();
        /// <summary>The achievement ids reported so far, for the host to read.</summary>
        public static readonly List<string> reported = new List<string>();

        /// <summary>
        /// The progress value is ignored, so an achievement is recorded and the callback gets true
        /// even for progress 0.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reported.Add(achievementID);
            Console.WriteLine("[device] reports the achievement " + achievementID);
            callback(true);
        }

        public static void ShowAchievementsUI() => Console.WriteLine("[device] shows the achievements");

        /// <summary>For a test: the player's next sign-ins fail, as when they cancel it.</summary>
        public static void TestSetSignInFails(bool value) => signInFails = value;

        internal static void Reset()
        {
            signInFails = false;
            localUser = new LocalUser();
            reported.Clear();
        }
    }

    public class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = !Social.signInFails;
            callback(authenticated);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name => Host.sceneName;
        public int buildIndex => Host.sceneIndex;

        public GameObject[] GetRootGameObjects() => Host.objects.Where(o => o.transform.parent is null && !o.kept).ToArray();
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pending = sceneName;
        public static Scene GetActiveScene() => new Scene();
    }
}
