// Stand-in for Unity's player loop (UnityEngine): the host's side of the engine. Engine.Step runs
// one frame; scenes and prefabs are registered here by the host. Also Time, Debug, Application,
// Screen, Resources, PlayerPrefs and SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene builders by name, called by SceneManager.LoadScene at the end of a frame.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Prefabs by path, for Resources.Load.</summary>
        public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frame, suspend, building;
        internal static string pendingScene;

        /// <summary>Builds a prefab: objects made inside fill stay out of the scene and get no messages.</summary>
        public static GameObject Prefab(string name, Action<GameObject> fill)
        {
            building++;
            try { var root = new GameObject(name); fill(root); return root; }
            finally { building--; }
        }

        /// <summary>One frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.NextFrame();
            // 2D physics steps once per frame by the whole deltaTime, unlike Unity, which steps it
            // at a fixed timestep, zero or more times per frame.
            Physics2D.Simulate(deltaTime);
            var all = SceneObjects().SelectMany(g => g.components).OfType<MonoBehaviour>()
                .OrderBy(b => b.GetType().GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0).ToList();
            foreach (var b in all) if (b.enableSent && !b.destroyed && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in all) if (b.enableSent && !b.destroyed && b.started) Send(b, "Update");
            RunCoroutines(false);
            RunCoroutines(true);
            foreach (var d in destroys.Where(d => d.due <= Time.time + 1e-4f).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null) LoadScene();
        }

        /// <summary>Destroys every object, kept ones too, and forgets all timers, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var g in roots.ToList()) DestroyNow(g);
            coroutines.Clear();
            destroys.Clear();
            prefabs.Clear();
            pendingScene = null;
            Time.time = 0;
            Input.Reset();
        }

        /// <summary>Runs build as a scene load does: every object is made before any gets Awake.</summary>
        static void Build(Action build)
        {
            suspend++;
            try { build(); }
            finally { suspend--; }
            foreach (var g in roots.ToList()) Sync(g);
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in roots.ToList()) if (!g.keepOnLoad) DestroyNow(g);
            Build(scenes[name]);
        }

        internal static bool Created(GameObject g)
        {
            if (building > 0) return false;
            roots.Add(g);
            return true;
        }

        internal static GameObject Root(Object o)
        {
            var t = o is GameObject g ? g.transform : ((Component)o).transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        public static IEnumerable<GameObject> SceneObjects() => roots.ToList().SelectMany(Tree);
        internal static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        /// <summary>Sends Awake, OnEnable and OnDisable to the behaviours under g whose state changed.</summary>
        internal static void Sync(GameObject g)
        {
            if (suspend > 0 || !g.inScene) return;
            foreach (var b in Tree(g).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed) continue;
                if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
                bool on = !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
                if (on != b.enableSent) { b.enableSent = on; Send(b, on ? "OnEnable" : "OnDisable"); }
            }
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                messages[key] = method;
            }
            if (method == null) return;
            try
            {
                if (method.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.done = true; return; }
            object wait = c.routine.Current;
            int from = frame;
            float start = Time.time;
            c.endOfFrame = wait is WaitForEndOfFrame;
            c.ready = wait switch
            {
                WaitForSeconds w => () => Time.time - start >= w.seconds - 1e-4f,
                AsyncOperation op => () => op.isDone,
                Coroutine inner => () => inner.done,
                WaitForEndOfFrame => () => true,
                _ => () => frame > from,
            };
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.endOfFrame == endOfFrame && c.ready()) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null) destroys.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject g)
            {
                var all = Tree(g).ToList();
                var behaviours = all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
                foreach (var b in behaviours) if (b.enableSent) { b.enableSent = false; Send(b, "OnDisable"); }
                foreach (var b in behaviours) if (b.awoken) Send(b, "OnDestroy");
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                roots.Remove(g);
                foreach (var o in all) { o.destroyed = true; o.components.ForEach(c => c.destroyed = true); }
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.enableSent) { b.enableSent = false; Send(b, "OnDisable"); }
                if (c is MonoBehaviour a && a.awoken) Send(a, "OnDestroy");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        /// <summary>Copies an object's tree: field values are copied, references into the original
        /// point at the copy, and listeners wired inside the original are wired inside the copy.</summary>
        internal static T Clone<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            suspend++;
            try
            {
                copy = CopyTree(source, map);
                foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields(pair.Key, pair.Value, map);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                if (position.HasValue) copy.transform.position = position.Value;
            }
            finally { suspend--; }
            Sync(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Skip(1))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                map[c] = made;
            }
            foreach (var child in source.transform.children) CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField))) yield return f;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType())) f.SetValue(to, Map(f.GetValue(from), map));
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) copy.SetValue(Map(a.GetValue(i), map), i);
                    return copy;
                case Events.UnityEventBase e:
                    return e.Copy(d => d.Target is Object t && map.TryGetValue(t, out var to) ? Delegate.CreateDelegate(d.GetType(), to, d.Method) : d);
                default: return value;
            }
        }

        /// <summary>Gives a new component's empty event fields new events, as Unity's serializer does.</summary>
        internal static void NewEvents(Component c)
        {
            foreach (var f in SerializedFields(c.GetType()))
                if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer, Android }
    public enum SystemLanguage { ChineseSimplified, English }

    public static class Application
    {
        /// <summary>
        /// Settable here and taken from the host's desktop system by default, whereas Unity's
        /// platform is read-only and reports the device actually running.
        /// </summary>
        public static RuntimePlatform platform { get; set; } =
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// Fixed to English unless set, where Unity reports the device's language and gives no
        /// setter.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// Only logs the address, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 750 by 1334 pixels and 320 dpi unless set, where Unity reports the real screen
        /// and gives these no setters.
        /// </summary>
        public static int width { get; set; } = 750;
        public static int height { get; set; } = 1334;
        public static float dpi { get; set; } = 320;
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out var p) ? p : null;
        /// <summary>
        /// The type is ignored here, whereas Unity returns only an asset of that type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) => Load(path);
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    /// <summary>Saved settings: in memory, and in a file when the host names one.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>The file that keeps the settings between runs, read when named; null starts afresh in memory only.</summary>
        public static string FilePath
        {
            get => file;
            set
            {
                file = value;
                values = file != null && File.Exists(file)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                    : new Dictionary<string, string>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value)
        {
            values[key] = value;
            // Every change rewrites the whole file at once, while Unity keeps changes in memory
            // until PlayerPrefs.Save or quit.
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
