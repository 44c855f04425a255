// Stand-in for the Unity engine's player loop: it builds scenes, wakes and ticks behaviours,
// runs Invoke timers and hands the host's clicks, keys and focus changes to the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static List<GameObject> objects = new List<GameObject>();
        static List<Component> pendingWake;
        static bool buildingPrefab;
        static string pendingScene;

        class Timer { public MonoBehaviour target; public string method; public float time; }
        static List<Timer> timers = new List<Timer>();

        /// <summary>The host's scenes: the builder of the named scene's objects, null if it has none.</summary>
        public static Func<string, Action> sceneBuilder;

        /// <summary>The host's answer to Application.Quit.</summary>
        public static Action onQuit;

        public static string loadedScene { get; private set; }

        /// <summary>Every live object, in creation order.</summary>
        public static IEnumerable<GameObject> allObjects { get { return objects.ToArray(); } }

        internal static void register(GameObject go) { if (!buildingPrefab) objects.Add(go); }

        internal static void unregister(GameObject go) { objects.Remove(go); }

        /// <summary>
        /// Destroys the current scene and builds the named one: every object and inspector value is
        /// set first, then every Awake runs. A scene the host does not have leaves the current one.
        /// </summary>
        public static bool loadScene(string sceneName)
        {
            Action build = sceneBuilder(sceneName);
            if (build == null) return false;
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Object.Destroy(go);
            objects.Clear();
            timers.Clear();
            Time.timeScale = 1;
            pendingWake = new List<Component>();
            build();
            List<Component> toWake = pendingWake;
            pendingWake = null;
            loadedScene = sceneName;
            foreach (Component c in toWake) wake(c);
            return true;
        }

        internal static void requestScene(string sceneName) { pendingScene = sceneName; }

        /// <summary>Builds an engine asset that lives outside the scene and never wakes.</summary>
        public static GameObject buildPrefab(Func<GameObject> build)
        {
            bool was = buildingPrefab;
            buildingPrefab = true;
            List<Component> wakeBefore = pendingWake;
            pendingWake = new List<Component>();
            try { return build(); }
            finally { buildingPrefab = was; pendingWake = wakeBefore; }
        }

        internal static void wake(Component c)
        {
            if (pendingWake != null) { pendingWake.Add(c); return; }
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.awoken || b.destroyed) return;
            b.awoken = true;
            call(b, "Awake");
        }

        internal static void callDestroy(Component c)
        {
            if (c is MonoBehaviour b && b.awoken && !b.destroyed) call(b, "OnDestroy");
        }

        /// <summary>Finds a method by name on the most derived type first, private ones included.</summary>
        internal static void call(MonoBehaviour b, string methodName, params object[] args)
        {
            string key = b.GetType().FullName + "." + methodName + args.Length;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                Type[] types = args.Select(a => a.GetType()).ToArray();
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                }
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static void invoke(MonoBehaviour b, string methodName, float delay)
        {
            timers.Add(new Timer { target = b, method = methodName, time = Time.time + delay });
        }

        static bool isRunning(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// One frame: Start for behaviours not started yet, Update for the rest, animations and
        /// sounds advanced, due Invoke timers, then a scene asked for by Application.LoadLevel.
        /// </summary>
        public static void step(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && isRunning(b)) { b.started = true; call(b, "Start"); }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && isRunning(b)) call(b, "Update");
            }
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Animation a in go.components.OfType<Animation>()) a.advance(Time.deltaTime);
                foreach (AudioSource s in go.components.OfType<AudioSource>()) s.advance(Time.deltaTime);
            }
            foreach (Timer t in timers.Where(t => t.time <= Time.time).ToList())
            {
                timers.Remove(t);
                if (!t.target.destroyed) call(t.target, t.method);
            }
            Input.endFrame();
            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                loadScene(sceneName);
            }
        }

        /// <summary>A tap on the object: mouse down, up, and up-as-button.</summary>
        public static void click(GameObject go)
        {
            go.SendMessage("OnMouseDown");
            go.SendMessage("OnMouseUp");
            go.SendMessage("OnMouseUpAsButton");
        }

        /// <summary>Presses on the object at a screen point, drags there and lets go.</summary>
        public static void drag(GameObject go, Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            go.SendMessage("OnMouseDown");
            go.SendMessage("OnMouseDrag");
            go.SendMessage("OnMouseUp");
        }

        public static void focus(bool hasFocus)
        {
            foreach (GameObject go in objects.ToArray()) go.SendMessage("OnApplicationFocus", hasFocus);
        }
    }
}
