// Stand-in for the Unity engine's player loop, and the host side of the engine stand-in (not
// Unity's API): the build list and the builder of scenes, frames, keys and a reset for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The scene names, in build-index order.</summary>
        public static string[] scenes = new string[0];
        /// <summary>Makes the objects of the named scene; they wake after it returns.</summary>
        public static Action<string> build;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> made = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static bool building;
        internal static string sceneName, pending;
        internal static int sceneIndex = -1;
        static double now;
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly List<(MonoBehaviour owner, double due, IEnumerator routine, string method)> timers = new();
        static readonly List<(Action act, double due)> later = new();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new();

        public static IEnumerable<KeyValuePair<string, object>> prefs => PlayerPrefs.values;
        /// <summary>The objects kept across scenes, listed apart from the scene's own.</summary>
        public static GameObject[] kept => objects.Where(o => o.transform.parent is null && o.kept).ToArray();

        /// <summary>The key is down during the next frame only.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame(step);
        }

        /// <summary>One frame; input, such as a click or a touch, comes after Start, as in Unity.</summary>
        public static void Frame(float step = 0.02f, Action input = null)
        {
            Input.down = pressed;
            pressed = new HashSet<KeyCode>();
            Time.deltaTime = step * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            for (var fresh = Fresh(); fresh.Count > 0; fresh = Fresh())
                foreach (var b in fresh)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            input?.Invoke();
            // FixedUpdate is sent exactly once a frame, just before Update and with the same
            // deltaTime, unlike Unity, which runs it on its own fixed timestep, zero or several
            // times a frame.
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var b in behaviours.ToList())
                    if (b.started && b.enabled && Alive(b)) Send(b, message);
            // A timer added during this frame's Start or Update is already due, so a coroutine
            // that yields null or WaitForEndOfFrame goes on in the same frame, unlike Unity, which
            // resumes it in the next frame.
            foreach (var t in timers.Where(t => t.due <= now + 1e-6).ToList())
            {
                timers.Remove(t);
                if (!Alive(t.owner)) continue;
                if (t.routine != null) Step(t.owner, t.routine);
                else Send(t.owner, t.method);
            }
            foreach (var l in later.Where(l => l.due <= now + 1e-6).ToList())
            {
                later.Remove(l);
                l.act();
            }
            Input.down.Clear();
            if (pending != null) Load();
        }

        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            timers.Clear();
            later.Clear();
            pressed.Clear();
            Input.down.Clear();
            pending = sceneName = null;
            sceneIndex = -1;
            now = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.values.Clear();
            Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
            Social.Reset();
            ChartboostSDK.Chartboost.Reset();
            OnePF.OpenIAB.Reset();
            com.grepgame.android.plugin.Koi.Reset();
        }

        static List<MonoBehaviour> Fresh() => behaviours.Where(b => !b.started && b.enabled && Alive(b)).ToList();
        static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        static void Load()
        {
            string scene = pending;
            pending = null;
            int index = Array.IndexOf(scenes, scene);
            if (index < 0)
            {
                Console.WriteLine("Scene '" + scene + "' couldn't be loaded: it is not in the build list");
                return;
            }
            foreach (var go in objects.Where(o => o.transform.parent is null && !o.kept).ToList()) DestroyNow(go);
            Console.WriteLine("[scene] " + scene);
            sceneName = scene;
            sceneIndex = index;
            made.Clear();
            building = true;
            try { build(scene); }
            finally { building = false; }
            foreach (var go in made.ToList())
                if (go.transform.parent is null && go.activeInHierarchy) Enable(go, true);
        }

        // Awake once (an AudioSource with a clip plays on awake), then OnEnable or OnDisable, down
        // the hierarchy.
        internal static void Enable(GameObject go, bool on)
        {
            foreach (var b in go.components.OfType<Behaviour>().ToList()) Switch(b, on);
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Enable(child.gameObject, on);
        }

        internal static void Switch(Behaviour b, bool on)
        {
            if (on && !b.awoken)
            {
                b.awoken = true;
                if (b is AudioSource { clip: not null } source) source.Play();
                if (b is MonoBehaviour awake) Send(awake, "Awake");
            }
            if (b is MonoBehaviour m && b.enabled) Send(m, on ? "OnEnable" : "OnDisable");
        }

        // Calls a message by name, private ones too; false when the script has no such method.
        internal static bool Send(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return false;
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine) Step(b, routine);
            }
            catch (Exception e)
            {
                Report(e is TargetInvocationException inner ? inner.InnerException : e);
            }
            return true;
        }

        static void Report(Exception e) => Console.WriteLine("[exception] " + e);

        // Runs a coroutine to its next yield and sets when it goes on.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            // Only WaitForSeconds delays a coroutine; any other yielded value waits zero, so a
            // yielded IEnumerator is not run as a nested coroutine as Unity runs it.
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            timers.Add((owner, now + wait, routine, null));
        }

        internal static void Schedule(MonoBehaviour owner, float time, string method) => timers.Add((owner, now + time, null, method));

        internal static void Destroy(GameObject go, float t)
        {
            if (go is not null) After(t, () => DestroyNow(go));
        }

        internal static void After(float t, Action act) => later.Add((act, now + t));

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            // Destroying sends OnDisable down the hierarchy but never OnDestroy, unlike Unity,
            // which sends OnDestroy to each script of a destroyed object; scene loads take this
            // path too.
            if (go.activeInHierarchy) Enable(go, false);
            go.transform.SetParent(null);
            Kill(go);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (var c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b) behaviours.Remove(b);
            }
            foreach (var child in go.transform.children) Kill(child.gameObject);
        }

        // Copies the object with its children and components; references inside it point into the
        // copy, as Unity's Instantiate does.
        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            var copy = Copy(original, map);
            building = wasBuilding;
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position ?? original.transform.position;
            // For a script, fields are copied only down to MonoBehaviour, so Behaviour.enabled is
            // not copied and a clone's scripts start enabled even when the original's are
            // disabled. Private fields marked for serialization are not copied either, unlike
            // Unity.
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        {
                            var value = f.GetValue(pair.Key);
                            // Values other than engine objects are copied by reference, so a list
                            // or array field is shared between the original and the clone, unlike
                            // Unity, which gives the clone its own copy.
                            f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
                        }
            if (!building && copy.activeInHierarchy) Enable(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            map[original] = copy;
            if (original.transform is RectTransform rect) copy.AddComponent<RectTransform>().anchoredPosition = rect.anchoredPosition;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (var c in original.components)
                map[c] = c is Transform ? copy.transform : copy.Add((Component)Activator.CreateInstance(c.GetType()));
            foreach (var child in original.transform.children)
            {
                var childCopy = Copy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform);
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }
    }
}
