// Stand-in for the Unity engine (UnityEngine): the player loop that the host drives frame by frame,
// with scene loading, callbacks found by name, coroutines, end-of-frame destruction and the static
// Application, Time, Input, Screen, Debug and Random classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: it builds the scenes, hands in the input and runs frames.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        /// <summary>Members of any access, declared by the type itself.</summary>
        const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static int frame;
        static double time;
        internal static int pending = -1;
        internal static AsyncOperation loading;

        /// <summary>Builds the scene with this build index, as the host's scene files would.</summary>
        public static Action<int> SceneBuilder;
        /// <summary>The input of the next frame only.</summary>
        public static KeyCode KeyDown, KeyUp;
        public static bool Tap;
        public static bool quit { get; internal set; }
        /// <summary>A scene was loaded and has not yet run its first frame.</summary>
        public static bool loaded { get; private set; }
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            pending = -1;
            quit = false;
            Time.timeScale = 1f;
        }

        /// <summary>Keeps a host-made object out of the scene, as a prefab that only Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.</summary>
        public static void LoadLevel(int index)
        {
            objects.ForEach(o => { if (!o.kept && o.transform.parent == null) Destroy(o); });
            Flush();
            building = true;
            try { SceneBuilder(index); }
            finally { building = false; }
            foreach (var o in objects.ToArray()) if (o.transform.parent == null) AwakeAll(o);
            if (loading != null) loading.isDone = true;
            loading = null;
            loaded = true;
        }

        public static void Frame()
        {
            frame++;
            loaded = false;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            // This advances by exactly 1/60 s per frame and ignores timeScale. Unity reads a real
            // clock here, so in this stub the time spent waiting between host commands does not
            // count.
            Time.realtimeSinceStartup += FrameTime;
            var colliders = new List<Collider>();
            foreach (var o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (var c in o.components.ToArray())
                    {
                        (c as NavMeshAgent)?.Move();
                        (c as CharacterController)?.Measure();
                        if (c is Collider k) colliders.Add(k);
                    }
            Triggers(colliders);
            foreach (var b in Behaviours())
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    if (Call(b, "Start", null) is IEnumerator routine) Run(b, routine);
                }
            foreach (var b in Behaviours()) if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            Resume(false);
            Resume(true);
            Flush();
            KeyDown = KeyUp = KeyCode.None;
            Tap = false;
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            LoadLevel(index);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (var c in o.components) if (c is MonoBehaviour b && b.awoken) list.Add(b);
            return list;
        }

        /// <summary>A trigger tells its own object when another collider begins and ends to overlap it.</summary>
        static void Triggers(List<Collider> colliders)
        {
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders)
                if (a.isTrigger)
                    foreach (var b in colliders)
                        if (b.gameObject != a.gameObject && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                            now.Add((a, b));
            // Only the trigger's own object is told. Unity also sends OnTriggerEnter and
            // OnTriggerExit to the other collider's object.
            foreach (var pair in now) if (!touching.Contains(pair)) Send(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
            foreach (var pair in touching) if (!now.Contains(pair) && pair.Item1) Send(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
            touching.Clear();
            touching.UnionWith(now);
        }

        internal static void AwakeAll(GameObject go)
        {
            if (building || !go.activeInHierarchy || !objects.Contains(go)) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                }
            foreach (Transform child in go.transform) AwakeAll(child.gameObject);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType) method = t.GetMethod(name, any);
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>An exception in one callback is logged, and the frame goes on.</summary>
        static object Call(MonoBehaviour b, string name, object arg)
        {
            var method = Method(b.GetType(), name);
            if (method == null) return null;
            try { return method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (Exception e) { Log(b, name, e); return null; }
        }

        static void Log(MonoBehaviour b, string name, Exception e)
        {
            e = e.InnerException ?? e;
            Debug.LogError(e.GetType().Name + ": " + e.Message + " in " + b.GetType().Name + "." + name);
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && Method(b.GetType(), name) != null)
                {
                    received = true;
                    Call(b, name, value);
                }
            return received;
        }

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public object wait;
            public double until;
            public int frame;
            public bool dead;
        }

        /// <summary>A coroutine runs at once up to its first yield.</summary>
        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            try { r.dead = !r.body.MoveNext(); }
            catch (Exception e) { Log(r.owner, "coroutine", e); r.dead = true; }
            if (r.dead) return;
            r.wait = r.body.Current;
            r.frame = frame;
            if (r.wait is WaitForSeconds w) r.until = time + w.seconds - 1e-6;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToArray())
            {
                // Only destruction stops a routine here. Unity also stops an object's coroutines
                // when the object is deactivated.
                if (r.dead || r.owner.gameObject.destroyed) continue;
                bool ready = r.wait is WaitForEndOfFrame ? endOfFrame
                    : !endOfFrame && r.frame < frame && (r.wait is WaitForSeconds ? time >= r.until : !(r.wait is AsyncOperation a) || a.isDone);
                if (ready) Step(r);
            }
            routines.RemoveAll(r => r.dead || r.owner.gameObject.destroyed);
        }

        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go) { if (!doomed.Contains(go)) doomed.Add(go); }
            else if (obj != null) obj.destroyed = true;
        }

        /// <summary>Destroyed objects get OnDestroy while they can still be found, then leave the scene.</summary>
        static void Flush()
        {
            while (doomed.Count > 0)
            {
                var roots = doomed.ToArray();
                doomed.Clear();
                var all = new List<GameObject>();
                foreach (var go in roots) Collect(go, all);
                foreach (var go in all)
                    foreach (var c in go.components.ToArray()) if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy", null);
                foreach (var go in all)
                {
                    go.destroyed = true;
                    go.components.ForEach(c => c.destroyed = true);
                    objects.Remove(go);
                }
                foreach (var go in roots) go.transform.parent = null;
            }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            if (go.destroyed || all.Contains(go)) return;
            all.Add(go);
            foreach (Transform child in go.transform) Collect(child.gameObject, all);
        }

        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<object, object>();
            var copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (var c in map.Values) if (!(c is GameObject || c is Transform)) Remap(c, map);
            AwakeAll(copy);
            return copy;
        }

        static GameObject Copy(GameObject o, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(o.name) { tag = o.tag, self = o.self };
            map[o] = g;
            map[o.transform] = g.transform;
            g.transform.parent = parent;
            g.transform.localPosition = o.transform.localPosition;
            g.transform.localRotation = o.transform.localRotation;
            g.transform.localScale = o.transform.localScale;
            foreach (var c in o.components)
                if (!(c is Transform))
                {
                    var k = c.Copy();
                    k.gameObject = g;
                    g.components.Add(k);
                    map[c] = k;
                }
            foreach (Transform child in o.transform) Copy(child.gameObject, g.transform, map);
            return g;
        }

        /// <summary>References into the original's hierarchy are pointed at the copy's.</summary>
        static void Remap(object component, Dictionary<object, object> map)
        {
            for (var t = component.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(any))
                    if (f.GetValue(component) is Object v && map.TryGetValue(v, out var mapped)) f.SetValue(component, mapped);
        }
    }

    public static class Application
    {
        /// <summary>
        /// This is ignored: the host always steps 1/60 s per frame.
        /// </summary>
        public static int targetFrameRate;
        /// <summary>
        /// This is a fixed value, where Unity reports the device's real network state.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void LoadLevel(int index) { Engine.pending = index; }

        /// <summary>Scene names begin with their build index, as "004.Loading".</summary>
        public static void LoadLevel(string name) { LoadLevel(int.Parse(name.Substring(0, name.IndexOf('.')))); }

        /// <summary>
        /// Unity loads in the background over several frames. Here it is the same load as
        /// LoadLevel, and isDone turns true when that load runs at the end of the frame.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            LoadLevel(index);
            return Engine.loading = new AsyncOperation();
        }

        /// <summary>
        /// This only logs the address; Unity opens it in a browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }

        /// <summary>
        /// Unity closes the player. This only sets quit, which ends both the host's frame loop and
        /// its input loop.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    /// <summary>A touch is always at the centre of the screen.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); } }
        public static bool GetKeyDown(KeyCode key) { return key == Engine.KeyDown; }
        public static bool GetKeyUp(KeyCode key) { return key == Engine.KeyUp; }
        /// <summary>
        /// Only button 0 can report a press here; Unity reports the other mouse buttons as well.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.Tap; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed numbers. In Unity, width and height are read-only and follow the real
        /// screen.
        /// </summary>
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        /// <summary>The max is excluded.</summary>
        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
