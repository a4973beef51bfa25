// Stand-in for the Unity engine (not Unity's code): the part that the host drives. It builds the
// scenes the host registers, wakes their scripts (Awake after the whole scene is built, Start before
// the first Update), runs frames on game time scaled by Time.timeScale, Invoke and coroutines, and
// loads scenes by build index, keeping DontDestroyOnLoad objects. No physics and no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float repeat;
        }

        /// <summary>Where log lines go as they happen: the host's output.</summary>
        public static Action<string> log = Console.WriteLine;
        /// <summary>Real seconds a frame lasts.</summary>
        public const float step = 0.02f;
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        static long frame;
        static bool building;
        static int nextScene = -1;

        /// <summary>A fresh start: no objects, no scenes, prefs in memory only, game time at 0.</summary>
        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); routines.Clear(); scenes.Clear();
            time = 0; frame = 0; nextScene = -1; quit = false;
            Time.timeScale = 1; Input.down = null; PlayerPrefs.Open(null);
        }

        public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

        internal static void RequestScene(int buildIndex) { nextScene = buildIndex; }

        /// <summary>Destroys the scene's objects but for those kept, builds the registered scene, then wakes it.</summary>
        public static void LoadScene(int buildIndex)
        {
            nextScene = -1;
            var gone = objects.Where(o => !Kept(o)).ToList();
            foreach (var mb in gone.SelectMany(o => o.components).OfType<MonoBehaviour>())
                if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
            foreach (var mb in gone.SelectMany(o => o.components).OfType<MonoBehaviour>())
                if (mb.awoken) Call(mb, "OnDestroy");
            foreach (var o in gone)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);

            Application.loadedLevel = buildIndex;
            building = true;
            try { scenes[buildIndex](); }
            finally { building = false; }
            foreach (var mb in Behaviours().Where(m => m.gameObject.activeInHierarchy)) Wake(mb);
        }

        static bool Kept(GameObject o) { return o.keep || (o.transform.parent != null && Kept(o.transform.parent.gameObject)); }

        static List<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList(); }

        static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>Presses a key: Input.GetKeyDown answers true during the next frame.</summary>
        public static void Press(KeyCode key) { Input.down = key; }

        /// <summary>One frame: Start where due, Update, Invokes and coroutines, then a requested scene load.</summary>
        public static void Frame()
        {
            frame++;
            time += step * Time.timeScale;
            foreach (var mb in Behaviours())
                if (Running(mb) && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (var mb in Behaviours())
                if (Running(mb) && mb.started) Call(mb, "Update");
            Invocation due;
            while ((due = invokes.Where(i => i.due <= time).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                if (due.repeat > 0) due.due += due.repeat;
                else invokes.Remove(due);
                Call(due.owner, due.method);
            }
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && frame >= r.wakeFrame && time >= r.wakeAt) Step(r);
            Input.down = null;
            if (nextScene >= 0) LoadScene(nextScene);
        }

        internal static void Added(Component c)
        {
            if (!building && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (building || was == go.activeInHierarchy) return;
            foreach (var mb in Affected(go).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (go.activeInHierarchy)
                {
                    if (!mb.awoken) Wake(mb);
                    else if (mb.enabled) Call(mb, "OnEnable");
                }
                else
                {
                    routines.RemoveAll(r => r.owner == mb);
                    if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                }
            }
        }

        static IEnumerable<GameObject> Affected(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.Where(t => t.gameObject.activeSelf).ToList())
                foreach (var o in Affected(child.gameObject)) yield return o;
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (building || !(b is MonoBehaviour mb) || !mb.awoken || !mb.gameObject.activeInHierarchy) return;
            Call(mb, mb.enabled ? "OnEnable" : "OnDisable");
        }

        internal static void Schedule(MonoBehaviour mb, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = mb, method = method, due = time + delay, repeat = repeat });
        }

        internal static Coroutine StartRoutine(MonoBehaviour mb, string method, IEnumerator routine)
        {
            var r = new Coroutine { owner = mb, method = method, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e, r.owner); more = false; }
            if (!more) { routines.Remove(r); return; }
            // Only WaitForSeconds delays a routine by game time; any other yielded value resumes
            // it on the next frame. Yielding a started Coroutine therefore does not wait for that
            // routine to finish, as it would in Unity.
            var wait = r.routine.Current as WaitForSeconds;
            r.wakeFrame = frame + 1;
            r.wakeAt = wait == null ? 0 : time + wait.seconds;
        }

        static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
            {
                for (var t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            return m;
        }

        /// <summary>Calls a script's method by name, as Unity's messages do; false when it has none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object value = null)
        {
            if (Find(mb.GetType(), name) == null) return false;
            Run(mb, name, value);
            return true;
        }

        internal static object Run(MonoBehaviour mb, string name, object value)
        {
            var m = Find(mb.GetType(), name);
            var p = m.GetParameters();
            // A string argument is converted to the method's one parameter type with invariant
            // culture, so "3" becomes an int; Unity's SendMessage does no such conversion.
            if (p.Length == 1 && value is string s && p[0].ParameterType != typeof(string))
                value = Convert.ChangeType(s, p[0].ParameterType, CultureInfo.InvariantCulture);
            try { return m.Invoke(mb, p.Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException, mb); return null; }
        }
    }
}
