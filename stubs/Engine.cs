// Stand-in for the Unity engine's player loop, driven by the host (run/ or a test) one frame a call:
// Awake and the UnityScript Main() message, Start, Update, rigidbody motion and sphere triggers,
// LateUpdate, one OnGUI pass, Invoke and coroutines by Time, deferred destroys, a pending level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        /// <summary>The exceptions that scripts threw, as the engine's log shows them; the host prints and clears it.</summary>
        public static List<string> errors = new List<string>();
        public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static bool quit, building, buildingPrefab;
        internal static List<Object> destroyQueue = new List<Object>();
        internal static string pendingLevel;
        static List<(float at, Action act)> timers = new List<(float, Action)>();
        static List<(MonoBehaviour owner, Stack<IEnumerator> stack, float wait)> routines = new List<(MonoBehaviour, Stack<IEnumerator>, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Empties the world and the engine's clocks, for a new run or test.</summary>
        public static void Reset(int seed)
        {
            objects.Clear(); errors.Clear(); destroyQueue.Clear(); timers.Clear(); routines.Clear(); touching.Clear();
            pendingLevel = null; quit = false; Time.time = 0; Random.InitState(seed);
            Input.Reset(); GUI.Reset(); Screen.Reset(); Application.pageRequests.Clear(); Application.loadedLevelName = "";
        }

        /// <summary>A template object (with its children): kept off the live list, so it is neither updated nor found nor unloaded.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            buildingPrefab = true;
            try
            {
                var g = new GameObject(name);
                build(g);
                return g;
            }
            finally { buildingPrefab = false; }
        }

        public static void LoadLevel(string name)
        {
            foreach (var g in objects.ToList()) if (!g.transform.root.gameObject.kept) Kill(g);
            objects.RemoveAll(g => g.destroyed);
            Application.loadedLevelName = name;
            building = true;
            var before = objects.ToList();
            try { levels[name](); } finally { building = false; }
            foreach (var g in objects.Except(before).ToList()) Awaken(g);
        }

        internal static void Awaken(GameObject g)
        {
            foreach (var c in g.components.ToList()) Awaken(c);
            foreach (var ch in g.transform.children.ToList()) Awaken(ch.gameObject);
        }
        internal static void Awaken(Component c)
        {
            if (c is MonoBehaviour m && !m.awoken && m.gameObject.activeInHierarchy)
            {
                m.awoken = true;
                Send(m, "Awake", null);
                if (m) Send(m, "Main", null);
            }
        }

        internal static GameObject Clone(GameObject src, Transform parent)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = CloneTree(src, parent, map);
            foreach (var pair in map)
                if (pair.Value is Component && !(pair.Value is Transform))
                    for (Type t = pair.Value.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            object v = f.GetValue(pair.Value);
                            if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(pair.Value, mapped);
                        }
            return copy;
        }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag, active = src.prefab || src.active };
            map[src] = g; map[src.transform] = g.transform;
            if (parent != null) g.transform.parent = parent;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
                if (!(c is Transform))
                {
                    var copy = (Component)Activator.CreateInstance(c.GetType());
                    for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (f.Name != "awoken" && f.Name != "started") f.SetValue(copy, f.GetValue(c));
                    copy.gameObject = g; copy.destroyed = false;
                    if (copy is ParticleSystem particles) particles.born = Time.time;
                    if (copy is Renderer r) r.material = new Material(r.material.name) { color = r.material.color }; // a renderer's own material, as the engine gives each
                    g.components.Add(copy);
                    map[c] = copy;
                }
            foreach (var ch in src.transform.children.ToList()) CloneTree(ch.gameObject, g.transform, map);
            return g;
        }

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var ch in g.transform.children.ToList()) Kill(ch.gameObject);
                foreach (var c in g.components) c.destroyed = true;
                g.transform.parent = null;
            }
            else if (o is Component c && !(c is Transform)) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        internal static MethodInfo Method(Type t, string name)
        {
            if (!methods.TryGetValue((t, name), out var m))
                methods[(t, name)] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return m;
        }
        /// <summary>Sends a message by name, as the engine does; a returned IEnumerator runs as a coroutine.</summary>
        public static void Send(Component c, string name, object arg)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return;
            object r;
            // As the engine does, a script's exception is logged and the frame goes on.
            try { r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { errors.Add(c.GetType().Name + "." + name + ": " + Describe(e.InnerException)); return; }
            if (r is IEnumerator e2 && c is MonoBehaviour mb) StartCoroutine(mb, e2);
        }

        /// <summary>An exception as the log shows it: type, message and the script line that threw.</summary>
        static string Describe(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Contains(".cs:line")) ?? "";
            return e.GetType().Name + ": " + e.Message + " " + at.Trim();
        }

        internal static void Later(float delay, Action act) => timers.Add((Time.time + delay, act));
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(routine);
            var entry = (owner, stack, 0f);
            if (Step(ref entry)) routines.Add(entry);
            return new Coroutine();
        }
        /// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
        static bool Step(ref (MonoBehaviour owner, Stack<IEnumerator> stack, float wait) r)
        {
            while (r.stack.Count > 0)
            {
                var top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { errors.Add(r.owner.GetType().Name + " coroutine: " + Describe(e)); return false; }
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                // A yield other than WaitForSeconds or a nested IEnumerator resumes on the next
                // frame, after OnGUI; Unity resumes WaitForEndOfFrame at the end of the same
                // frame.
                r.wait = y is WaitForSeconds w ? Time.time + w.seconds : 0;
                return true;
            }
            return false;
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.ToList().Where(g => g && g.activeInHierarchy).SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>();
        static void Each(string message)
        {
            foreach (var m in Live()) if (m && m.enabled && m.awoken) Send(m, message, null);
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            // Time moves ahead by the fixed deltaTime of a sixtieth of a second on each call, so
            // game time follows the frame count; in Unity, Time.time follows real elapsed time.
            Time.time += Time.deltaTime;
            foreach (var m in Live())
                if (m && m.enabled && m.awoken)
                {
                    if (!m.started) { m.started = true; Send(m, "Start", null); }
                    if (m) Send(m, "Update", null);
                }
            // Bodies move here only by their velocity, after every Update, with no gravity, drag,
            // forces or collisions; Unity runs physics in fixed steps ahead of Update.
            foreach (var g in objects.ToList()) { var rb = g ? g.rigidbody : null; if (rb) g.transform.position += rb.velocity * Time.deltaTime; }
            Triggers();
            Each("LateUpdate");
            GUI.BeginPass();
            // OnGUI runs once a frame here; Unity calls it several times a frame, once for each
            // GUI event such as layout, repaint and input.
            foreach (var m in Live()) if (m && m.enabled && m.awoken) { GUI.tooltip = ""; Send(m, "OnGUI", null); }
            GUI.EndPass();
            foreach (var t in timers.Where(t => t.at <= Time.time).ToList()) { timers.Remove(t); t.act(); }
            for (int i = 0; i < routines.Count; i++)
            {
                var r = routines[i];
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.RemoveAt(i--); continue; }
                if (r.wait > Time.time) continue;
                if (Step(ref r)) routines[i] = r; else routines.RemoveAt(i--);
            }
            Screen.Apply();
            foreach (var g in objects) if (g && g.GetComponent<ParticleSystem>() is ParticleSystem p && p.autodestruct && Time.time - p.born >= p.duration) destroyQueue.Add(g);
            foreach (var o in destroyQueue.ToList()) Kill(o);
            destroyQueue.Clear();
            objects.RemoveAll(g => g.destroyed);
            if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; LoadLevel(l); }
        }

        static void Triggers()
        {
            var cols = objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Two enabled colliders whose spheres overlap count as touching, with no
                    // isTrigger or rigidbody check; Unity sends trigger messages only when a
                    // trigger and a rigidbody take part.
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
                    now.Add((a, b));
                    string msg = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    foreach (var c in a.gameObject.components.ToList()) if (a && b) Send(c, msg, b);
                    foreach (var c in b.gameObject.components.ToList()) if (a && b) Send(c, msg, a);
                }
            // Pairs that stop touching just drop out of the set, so OnTriggerExit is never sent;
            // Unity sends it when contact ends.
            touching = now;
        }
    }
}
