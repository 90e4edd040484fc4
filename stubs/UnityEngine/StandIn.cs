// Stand-in only (not part of Unity's API): the frame loop and the state a Unity player would
// keep — objects, scripts' messages, coroutines, Invoke timers, delayed Destroy, input.
// Not the engine; lets the game's scripts run. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Drives the stand-in. A program (or test) plays the Unity player's part:
    /// <c>StandIn.Step()</c> runs one frame; input is set with <c>MousePosition</c>,
    /// <c>SetMouseButton</c>, <c>SetKey</c>; <c>Reset()</c> starts afresh.
    /// Placeholders: <c>GameObject.Find</c> of a missing object makes an active placeholder; on a
    /// placeholder (and what the rules make under it) <c>transform.Find</c>, <c>GetChild</c>,
    /// <c>transform.parent</c>, <c>GetComponent&lt;T&gt;</c> and <c>GetComponentInChildren&lt;T&gt;</c>
    /// create what is missing. Objects made by code behave as in Unity.
    /// </summary>
    public static class StandIn
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();

        internal sealed class InvokeEntry { public MonoBehaviour owner; public string method; public float due; }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; set; }
        /// <summary>Input.mousePosition (screen pixels, origin bottom-left).</summary>
        public static Vector3 MousePosition { get; set; }
        /// <summary>The texture last given to Cursor.SetCursor (null after Reset).</summary>
        public static Texture2D CursorTexture { get; internal set; }
        /// <summary>Print Debug.Log output to the console (default true).</summary>
        public static bool LogToConsole { get; set; } = true;
        /// <summary>When set, Application.persistentDataPath answers this folder (kept by Reset).</summary>
        public static string PersistentDataPath { get; set; }
        /// <summary>Exceptions given to Debug.LogException, e.g. thrown by a script's callback (cleared
        /// by Reset; the first 1000 are kept).</summary>
        public static List<Exception> Exceptions { get; } = new List<Exception>();

        /// <summary>Press or release a mouse button (0 left, 1 right, 2 middle). The change is the
        /// Down/Up of the next frame that Step runs; the held state stays.</summary>
        public static void SetMouseButton(int button, bool pressed) => Input.Set(KeyCode.Mouse0 + button, pressed);
        /// <summary>Press or release a key, as SetMouseButton.</summary>
        public static void SetKey(KeyCode key, bool pressed) => Input.Set(key, pressed);

        static StandIn() => Init("Start", false);
        internal static void Touch() { }

        /// <summary>Forgets every object (no callbacks run; old references compare equal to null),
        /// coroutine, timer, loaded asset, sceneLoaded handler, log; time, timeScale, input, screen,
        /// cursor and the quit flag go back to the start. The active scene is <paramref name="firstScene"/>.</summary>
        public static void Reset(string firstScene = "Start") => Init(firstScene, true);
        static void Init(string firstScene, bool clearHandlers)
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            foreach (Object o in Resources.loaded.Values) o.destroyed = true;
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            Resources.loaded.Clear();
            Exceptions.Clear();
            Time.Reset(); Input.Reset(); Screen.Reset(); Cursor.Reset(); Application.Reset();
            MousePosition = Vector3.zero;
            QuitRequested = false;
            SceneManager.Reset(firstScene, clearHandlers);
        }

        /// <summary>
        /// One frame: time advances (deltaTime = frameTime × timeScale), this frame's input Down/Up,
        /// Start of new scripts, Update, coroutines, Invoke timers, LateUpdate, then the Destroys that
        /// are due. Only enabled scripts on active objects get Start/Update/LateUpdate.
        /// </summary>
        public static void Step(float frameTime = 1f / 60f)
        {
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Input.NextFrame();

            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour b in behaviours.ToArray())
                    if (!b.started && b.awoken && Live(b))
                    {
                        b.started = any = true;
                        object r = Call(b, "Start", null);
                        if (r is IEnumerator e) StartRoutine(b, e);
                    }
                if (!any) break;
            }
            RunMessage("Update");
            RunCoroutines();
            RunInvokes();
            RunMessage("LateUpdate");
            RunDestroys();
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabledFlag && b.go.activeInHierarchy;

        static void RunMessage(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Live(b)) Call(b, message, null);
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>Methods of that name (instance, any access, inherited) with no or one parameter,
        /// the most derived first; the engine's own base classes are not searched.</summary>
        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
            return methodCache[(type, name)] = list.ToArray();
        }
        /// <summary>With an argument: a one-parameter method that takes it, else one without
        /// parameters. Without (null): one without parameters, else one taking a null.</summary>
        internal static MethodInfo FindMessage(Type type, string name, object arg)
        {
            MethodInfo none = null, one = null;
            foreach (MethodInfo m in Methods(type, name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) { none ??= m; continue; }
                Type pt = ps[0].ParameterType;
                if (arg == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(arg)) one ??= m;
            }
            return arg == null ? none ?? one : one ?? none;
        }
        /// <summary>Calls a message; an exception is logged and the caller goes on.</summary>
        static object Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = FindMessage(b.GetType(), name, arg);
            return m == null ? null : Invoke(b, m, arg);
        }
        static object Invoke(MonoBehaviour b, MethodInfo m, object arg)
        {
            try { return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }
        internal static bool CallMessage(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = FindMessage(b.GetType(), name, arg);
            if (m == null) return false;
            Invoke(b, m, arg);
            return true;
        }

        // ---- activity: Awake / OnEnable / OnDisable ----
        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform c in root.transform.children.ToArray())
                foreach (GameObject g in Tree(c.gameObject)) yield return g;
        }

        /// <summary>Runs a change to active flags or parents, then the messages it causes.</summary>
        internal static void ChangeActivity(GameObject root, Action change)
        {
            change();
            RefreshTree(root);
        }
        internal static void RefreshTree(GameObject root)
        {
            foreach (GameObject g in new List<GameObject>(Tree(root)))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour m) Refresh(m);
        }

        /// <summary>Brings a script's messages in line with its state: Awake once its object is
        /// active, OnEnable / OnDisable as it becomes (in)active and enabled. Leaving the active
        /// hierarchy also stops its coroutines, as in Unity.</summary>
        internal static void Refresh(MonoBehaviour m)
        {
            if (m.destroyed || m.go == null || m.go.asset || m.go.destroyed) return;
            bool active = m.go.activeInHierarchy;
            if (active && !m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake", null);
                if (m.destroyed) return;
                active = m.go.activeInHierarchy;
            }
            bool on = active && m.enabledFlag;
            if (on && !m.enableCalled) { m.enableCalled = true; Call(m, "OnEnable", null); }
            else if (!on && m.enableCalled) { m.enableCalled = false; Call(m, "OnDisable", null); }
            if (!active) StopRoutines(m);
        }
        static void StopRoutines(MonoBehaviour m)
        {
            foreach (Coroutine c in coroutines) if (c.owner == m) c.done = true;
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add((obj, t <= 0 ? float.NegativeInfinity : Time.time + t));
        }
        static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
                if (d.due <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
        }

        /// <summary>Destroys at once: OnDisable / OnDestroy run, the object leaves its parent and the
        /// scene, and it compares equal to null from now on.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                var tree = new List<GameObject>(Tree(go));
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour m) Retire(m);
                go.transform.parentTr?.children.Remove(go.transform);
                go.transform.parentTr = null;
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                    objects.Remove(g);
                }
            }
            else if (obj is Component comp && comp.go != null)
            {
                if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.go.name + "'."); return; }
                if (comp is MonoBehaviour m) Retire(m);
                comp.go.components.Remove(comp);
                comp.destroyed = true;
            }
            else obj.destroyed = true;
        }
        static void Retire(MonoBehaviour m)
        {
            if (m.destroyed) return;
            if (m.enableCalled) { m.enableCalled = false; Call(m, "OnDisable", null); }
            if (m.awoken) Call(m, "OnDestroy", null);
            m.destroyed = true;
            behaviours.Remove(m);
            StopRoutines(m);
            invokes.RemoveAll(i => i.owner == m);
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield (nested enumerators run inside it).</summary>
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; break; }
                IEnumerator e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c.done = true; break; }
                if (!more) { c.stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.wait = y;
                c.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
            coroutines.Remove(c);
        }
        static bool Ready(Coroutine c)
        {
            if (Time.frameCount <= c.yieldFrame) return false;
            if (c.wait is WaitForSeconds) return Time.time >= c.resumeAt;
            if (c.wait is Coroutine other) return other.done;
            return true;
        }
        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (Ready(c)) Advance(c);
            }
        }

        // ---- Invoke ----
        static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time < i.due) continue;
                invokes.Remove(i);
                Call(i.owner, i.method, null);
            }
        }
    }
}
