// Stand-in for the engine's (Unity's) player loop: MonoBehaviour with Awake, Start, Update,
// coroutines and Invoke by method name, a simulated clock that the host advances in fixed frames,
// pointer events by a hit test on BoxCollider2Ds, and scene loads. Engine is the host's handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            if (destroyed) return c;
            coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(IEnumerator routine) => coroutines.RemoveAll(c => c.routine == routine);

        // By name: the method's routine, which StopCoroutine(name) can stop later.
        public Coroutine StartCoroutine(string method)
        {
            var routine = (IEnumerator)GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
            Coroutine c = StartCoroutine(routine);
            c.method = method;
            return c;
        }

        public void StopCoroutine(string method) => coroutines.RemoveAll(c => c.method == method);
        public void StopAllCoroutines() => coroutines.Clear();

        public void Invoke(string method, float delay) => invokes.Add(new Engine.Invocation(method, Engine.time + delay, -1));
        public void InvokeRepeating(string method, float delay, float rate) => invokes.Add(new Engine.Invocation(method, Engine.time + delay, rate));
        public void CancelInvoke(string method) => invokes.RemoveAll(i => i.method == method);

        /// <summary>
        /// Only enabled is set here, and Engine.Clone then copies the public fields. A private
        /// field marked [SerializeField], which Unity's Instantiate copies, keeps the value the new
        /// instance was constructed with.
        /// </summary>
        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)Activator.CreateInstance(GetType());
            c.gameObject = owner;
            c.enabled = enabled;
            return c;
        }

        internal void Call(string method)
        {
            for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (m == null) continue;
                try { m.Invoke(this, null); }
                catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
                return;
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal string method;
        internal MonoBehaviour owner;
        internal double resumeAt;
        internal int steppedFrame;

        // A WaitForSeconds resumes once its time has passed; anything else (null, a WWW, which
        // completes at once) on the next frame.
        internal bool Ready => steppedFrame != Engine.frameCount && Engine.time + 1e-5 >= resumeAt;

        internal void Step()
        {
            bool more;
            steppedFrame = Engine.frameCount;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Engine.Report(e); more = false; }
            if (!more) { owner.coroutines.Remove(this); return; }
            resumeAt = Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }
    }

    /// <summary>The host's handle on the stand-in: frames, pointer, keys, scene loads, output.</summary>
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;
        public static double time { get; private set; }
        public static int frameCount { get; private set; }
        public static bool quitRequested;
        /// <summary>Builds scene 2; the host sets it. Other scene indexes end the run.</summary>
        public static Action<int> sceneBuilder;
        internal static bool loading;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        static readonly List<Action> deferred = new List<Action>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static int? pendingScene;
        static GameObject pressed;
        static bool mouseHeld, mouseWasHeld;

        internal sealed class Invocation
        {
            internal readonly string method;
            internal double due;
            internal readonly float rate;
            internal Invocation(string method, double due, float rate) { this.method = method; this.due = due; this.rate = rate; }
        }

        public static void Print(string line) => Console.WriteLine(line);
        internal static void Report(Exception e) => Print("error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());

        internal static void Register(GameObject go) { objects.Add(go); Index(go, go.name); }

        static void Index(GameObject go, string name)
        {
            if (name == null) return;
            if (!byName.TryGetValue(name, out var list)) byName[name] = list = new List<GameObject>();
            list.Add(go);
        }

        internal static void Rename(GameObject go, string oldName, string newName)
        {
            if (!go.inScene || go.destroyed) return;
            if (oldName != null && byName.TryGetValue(oldName, out var list)) list.Remove(go);
            Index(go, newName);
        }

        /// <summary>
        /// Only the whole name is matched. Unity's GameObject.Find also reads a name containing
        /// slashes as a path through the hierarchy; here such a name finds nothing unless an object
        /// is literally named that way.
        /// </summary>
        internal static GameObject Find(string name)
        {
            if (byName.TryGetValue(name, out var list))
                foreach (GameObject go in list) if (go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>The active scene objects of that name, the first made first.</summary>
        public static List<GameObject> Named(string name) => All(g => g.name == name && g.activeInHierarchy);
        public static List<GameObject> Active() => All(g => g.activeInHierarchy);

        internal static List<GameObject> All(Func<GameObject, bool> match) => objects.Where(g => !g.destroyed && match(g)).ToList();

        /// <summary>Takes a hierarchy out of the scene, as a prefab asset: not found, not updated.</summary>
        public static void MakePrefab(GameObject root)
        {
            foreach (Transform t in Tree(root.transform))
            {
                objects.Remove(t.gameObject);
                if (byName.TryGetValue(t.gameObject.name, out var list)) list.Remove(t.gameObject);
                t.gameObject.inScene = false;
            }
        }

        static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));

        internal static GameObject Clone(GameObject src, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            bool wasLoading = loading;
            loading = true;
            GameObject copy = CloneTree(src, null, map, pairs);
            copy.name = src.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var (from, to) in pairs)
                if (from is MonoBehaviour)
                    for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                            f.SetValue(to, Remap(f.GetValue(from), map));
            loading = wasLoading;
            if (!loading && copy.activeInHierarchy) Wake(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (parent != null) go.transform.AttachLocal(parent);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = c.CloneFor(go);
                go.components.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, go.transform, map, pairs);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        /// <summary>Runs Awake on the scripts of an active hierarchy that have not had it, and queues Start.</summary>
        internal static void Wake(GameObject root)
        {
            foreach (MonoBehaviour m in root.GetComponentsInChildren<MonoBehaviour>())
            {
                if (m.awoken || !m.gameObject.activeInHierarchy) continue;
                m.awoken = true;
                startQueue.Add(m);
                m.Call("Awake");
            }
        }

        public static void BeginLoad() { loading = true; }

        public static void EndLoad()
        {
            loading = false;
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && go.activeInHierarchy) Wake(go);
        }

        public static void Defer(Action action) => deferred.Add(action);

        internal static void RequestScene(int index) => pendingScene = index;

        static MonoBehaviour[] Scripts() => objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

        /// <summary>Sets the pointer for the next frame: its screen position and whether it is held.</summary>
        public static void Pointer(Vector3 screen, bool held)
        {
            Input.mousePosition = screen;
            mouseHeld = held;
        }

        /// <summary>Runs one frame of FrameSeconds.</summary>
        public static void Frame()
        {
            frameCount++;
            time = frameCount * (double)FrameSeconds;
            foreach (MonoBehaviour m in startQueue.ToArray())
            {
                startQueue.Remove(m);
                if (m.destroyed || m.started) continue;
                m.started = true;
                m.Call("Start");
            }

            Input.mouseDownThisFrame = mouseHeld && !mouseWasHeld;
            if (Input.mouseDownThisFrame)
            {
                pressed = HitTest(Input.mousePosition);
                if (pressed != null) Send(pressed, "OnMouseDown");
            }
            else if (mouseHeld && pressed != null) Send(pressed, "OnMouseDrag");
            else if (!mouseHeld && mouseWasHeld && pressed != null) { Send(pressed, "OnMouseUp"); pressed = null; }
            mouseWasHeld = mouseHeld;

            LeanTween.Advance();
            foreach (MonoBehaviour m in Scripts())
                if (m.enabled && m.started && !m.destroyed && m.gameObject.activeInHierarchy) m.Call("Update");

            foreach (MonoBehaviour m in Scripts())
                foreach (Invocation i in m.invokes.ToArray())
                {
                    if (m.destroyed || i.due > time + 1e-5 || !m.invokes.Contains(i)) continue;
                    if (i.rate < 0) m.invokes.Remove(i); else i.due += i.rate;
                    m.Call(i.method);
                }

            foreach (MonoBehaviour m in Scripts())
                foreach (Coroutine c in m.coroutines.ToArray())
                    if (!m.destroyed && m.coroutines.Contains(c) && c.Ready) c.Step();

            foreach (Action a in deferred.ToArray()) { deferred.Remove(a); a(); }

            foreach (GameObject go in destroyQueue.ToArray()) DestroyNow(go);
            destroyQueue.Clear();

            if (pendingScene is int index)
            {
                pendingScene = null;
                // Every root object is destroyed. Nothing can be kept across the load, as Unity's
                // DontDestroyOnLoad would keep it.
                foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
                startQueue.Clear();
                LeanTween.Clear();
                pressed = null;
                if (index == 2 && sceneBuilder != null) sceneBuilder(index);
                else { Print("scene " + index + " requested (that scene is not in this code)"); quitRequested = true; }
            }
        }

        /// <summary>
        /// Marks the whole hierarchy destroyed and drops its coroutines and pending invokes. Unlike
        /// Unity, no script of the destroyed object receives OnDisable or OnDestroy.
        /// </summary>
        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            go.transform.parent?.children.Remove(go.transform);
            foreach (Transform t in Tree(go.transform).ToArray())
            {
                GameObject g = t.gameObject;
                g.destroyed = true;
                objects.Remove(g);
                if (g.name != null && byName.TryGetValue(g.name, out var list)) list.Remove(g);
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour m) { m.coroutines.Clear(); m.invokes.Clear(); }
                }
            }
        }

        static void Send(GameObject go, string message)
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
                if (m.enabled && !m.destroyed) m.Call(message);
        }

        /// <summary>The object whose enabled BoxCollider2D lies under a screen point, nearest the camera first.</summary>
        public static GameObject HitTest(Vector3 screen)
        {
            Camera cam = Camera.main;
            if (cam == null) return null;
            Vector3 p = cam.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0));
            GameObject best = null;
            float bestZ = float.MaxValue;
            foreach (GameObject go in objects)
            {
                var box = go.GetComponent<BoxCollider2D>();
                if (box == null || !box.enabled || !go.activeInHierarchy) continue;
                Vector3 c = go.transform.position, s = go.transform.lossyScale;
                // The box is tested in world x and y with scale but without rotation. A rotated
                // BoxCollider2D is therefore hit as if it were upright, unlike in Unity.
                if (Math.Abs(p.x - c.x - box.offset.x * s.x) <= box.size.x * Math.Abs(s.x) / 2 &&
                    Math.Abs(p.y - c.y - box.offset.y * s.y) <= box.size.y * Math.Abs(s.y) / 2 && c.z < bestZ)
                {
                    best = go;
                    bestZ = c.z;
                }
            }
            return best;
        }
    }
}
