// Stand-in of the Unity engine: the player loop that the host (Player, tests) drives one frame at a time. Plain replacement written from the program's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class PlayerHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> posted = new List<Action>();
        static readonly Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();
        internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static int activeScene = -1, pendingScene = -1;
        internal static AsyncOperation pendingOp;
        internal static int frameCount;
        internal static float gameTime;
        internal static bool mouseDown, pointerOverUI;

        public static int graphicsMemorySize = 2048;
        public static int? processorCount, processorFrequency;
        public static bool QuitRequested;
        public static readonly List<string> OpenedUrls = new List<string>();

        public static void SetPaths(string dataPath, string persistentDataPath)
        {
            Application.dataPath = dataPath;
            Application.persistentDataPath = persistentDataPath;
        }

        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = (name, build);
        }

        public static void LoadFirstScene()
        {
            SceneManager.LoadScene(0);
        }

        public static IEnumerable<GameObject> Roots
        {
            get { return objects.Where(o => o.transform.parent == null).ToList(); }
        }

        public static GameObject Find(string path)
        {
            int slash = path.IndexOf('/');
            string root = slash < 0 ? path : path.Substring(0, slash);
            GameObject go = objects.Find(o => o.transform.parent == null && o.name == root);
            if (go == null || slash < 0)
            {
                return go;
            }
            Transform t = go.transform.Find(path.Substring(slash + 1));
            return t == null ? null : t.gameObject;
        }

        public static void Post(Action a)
        {
            lock (posted)
            {
                posted.Add(a);
            }
        }

        public static void Click(GameObject target)
        {
            mouseDown = true;
            pointerOverUI = target != null;
            while (target != null && target.GetComponent<EventSystems.IPointerClickHandler>() == null)
            {
                target = target.transform.parent == null ? null : target.transform.parent.gameObject;
            }
            if (target == null || !target.activeInHierarchy)
            {
                return;
            }
            var data = new EventSystems.PointerEventData(EventSystems.EventSystem.current);
            foreach (Component c in target.components.ToArray())
            {
                if (c is EventSystems.IPointerClickHandler h && (!(c is Behaviour b) || b.enabled))
                {
                    Try(() => h.OnPointerClick(data));
                }
            }
        }

        public static bool RunUntil(Func<bool> done, float timeoutSeconds = 10)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!done() && DateTime.UtcNow < end)
            {
                Frame();
                Thread.Sleep(5);
            }
            return done();
        }

        /// <summary>
        /// Each call is one frame: FixedUpdate is sent exactly once, just before Update, and Frame
        /// never sends LateUpdate. Unity instead runs FixedUpdate on its own fixed timestep, zero
        /// or more times a frame, and sends LateUpdate after Update.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            frameCount++;
            // The frame time is the step the caller passes, 0.02 seconds unless given. It is not
            // measured elapsed time, as Unity's deltaTime is.
            Time.deltaTime = deltaTime;
            gameTime += deltaTime;
            if (pendingScene >= 0)
            {
                LoadPendingScene();
            }
            foreach (Component c in Live())
            {
                if (!c.started && c.awoken && Enabled(c))
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
            foreach (Component c in Live())
            {
                if (c.started && Enabled(c))
                {
                    Send(c, "FixedUpdate");
                }
            }
            foreach (Component c in Live())
            {
                if (c.started && Enabled(c))
                {
                    Send(c, "Update");
                }
            }
            Action[] actions;
            lock (posted)
            {
                actions = posted.ToArray();
                posted.Clear();
            }
            foreach (Action a in actions)
            {
                Try(a);
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && !co.endOfFrame && co.Ready)
                {
                    co.Resume();
                }
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.endOfFrame)
                {
                    co.Resume();
                }
            }
            coroutines.RemoveAll(co => co.done);
            foreach (Object o in destroyQueue.ToArray())
            {
                Object.DestroyImmediate(o);
            }
            destroyQueue.Clear();
            mouseDown = false;
            pointerOverUI = false;
        }

        public static void Reset()
        {
            foreach (GameObject go in Roots)
            {
                DestroyObject(go);
            }
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            lock (posted)
            {
                posted.Clear();
            }
            scenes.Clear();
            activeScene = pendingScene = -1;
            pendingOp = null;
            frameCount = 0;
            gameTime = 0;
            Time.deltaTime = 0;
            mouseDown = pointerOverUI = false;
            graphicsMemorySize = 2048;
            processorCount = processorFrequency = null;
            QuitRequested = false;
            OpenedUrls.Clear();
            QualitySettings.Reset();
        }

        static void LoadPendingScene()
        {
            int index = pendingScene;
            AsyncOperation op = pendingOp;
            pendingScene = -1;
            pendingOp = null;
            foreach (GameObject go in Roots)
            {
                if (!go.dontDestroy)
                {
                    DestroyObject(go);
                }
            }
            // An index with no registered scene still destroys the old scene's roots and becomes
            // the active scene. Unity instead logs an error and leaves the current scene loaded.
            if (scenes.TryGetValue(index, out var scene))
            {
                Try(scene.build);
            }
            activeScene = index;
            if (op != null)
            {
                op.isDone = true;
            }
        }

        static List<Component> Live()
        {
            var list = new List<Component>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.processedActive)
                {
                    list.AddRange(go.components);
                }
            }
            return list;
        }

        static bool Enabled(Component c)
        {
            return !c.destroyed && c.owner.processedActive && (!(c is Behaviour b) || b.enabledFlag);
        }

        internal static void RefreshActive(GameObject go)
        {
            bool now = go.activeInHierarchy;
            if (now != go.processedActive)
            {
                go.processedActive = now;
                foreach (Component c in go.components.ToArray())
                {
                    if (now)
                    {
                        Activate(c);
                    }
                    else
                    {
                        Deactivate(c);
                    }
                }
                if (!now)
                {
                    coroutines.ForEach(co => co.done |= co.owner.owner == go);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                RefreshActive(child.gameObject);
            }
        }

        internal static void Activate(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (!c.enableCalled && c.owner.processedActive && (!(c is Behaviour b) || b.enabledFlag))
            {
                c.enableCalled = true;
                Send(c, "OnEnable");
            }
        }

        internal static void Deactivate(Component c)
        {
            if (c.enableCalled)
            {
                c.enableCalled = false;
                Send(c, "OnDisable");
            }
        }

        internal static void DestroyObject(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            var all = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList();
            foreach (GameObject g in all)
            {
                g.components.ForEach(Deactivate);
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c.awoken)
                    {
                        Send(c, "OnDestroy");
                    }
                }
            }
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                g.processedActive = false;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            coroutines.ForEach(co => co.done |= co.owner.owner.destroyed);
            go.transform.SetParentSilently(null);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            Deactivate(c);
            if (c.awoken)
            {
                Send(c, "OnDestroy");
            }
            c.destroyed = true;
            c.owner.components.Remove(c);
            coroutines.ForEach(co => co.done |= co.owner == c);
        }

        static void Send(Component c, string message)
        {
            System.Type type = c.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
            {
                for (System.Type t = type; m == null && t != typeof(Component); t = t.BaseType)
                {
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                }
                messages[(type, message)] = m;
            }
            if (m != null)
            {
                Invoke(m, c, null);
            }
        }

        internal static void Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                // A message that returns IEnumerator runs as a coroutine, as in Unity.
                if (m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null) is System.Collections.IEnumerator routine)
                {
                    ((MonoBehaviour)target).StartCoroutine(routine);
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        static void Try(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        internal static void Report(Exception e)
        {
            Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
        }
    }
}
