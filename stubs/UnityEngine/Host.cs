// Stand-in for the Unity engine (not Unity itself): the host's side. It keeps the scene's objects,
// loads scenes, runs frames with their messages, Invokes and coroutines, and delivers the mouse
// and the Escape key. The calls marked public here are the ones a host needs to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(float due, MonoBehaviour owner, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int pendingScene = -1, mouse;
        static bool building, inFrame;
        static GameObject clicked;

        public const float FrameTime = 1f / 60;

        public static bool HasQuit { get; internal set; }
        internal static int ActiveScene { get; private set; } = -1;

        /// <summary>The objects now in play, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(o => o.activeInHierarchy).ToList(); }
        }

        /// <summary>A fresh start of the player: no scene, time 0, preferences read from prefsFile.</summary>
        public static void Reset(string prefsFile)
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            pendingScene = -1;
            mouse = 0;
            ActiveScene = -1;
            HasQuit = false;
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.Open(prefsFile);
        }

        /// <summary>Registers a scene under the next build index, or replaces the one of that name.</summary>
        public static void AddScene(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
                scenes.Add((name, build));
            else
                scenes[index] = (name, build);
        }

        /// <summary>An object that the scene holds but does not run, for Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        /// <summary>Press on target (null is empty space) in one frame, release in the next.</summary>
        public static void Click(GameObject target)
        {
            clicked = target;
            mouse = 1;
            Frame(FrameTime);
            Frame(FrameTime);
        }

        public static void Escape()
        {
            Input.escape = true;
            Frame(FrameTime);
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !HasQuit; i++)
                Frame(FrameTime);
        }

        public static void Frame(float seconds)
        {
            inFrame = true;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Running())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            if (mouse == 1)
            {
                mouse = 2;
                if (clicked != null && clicked.activeInHierarchy && clicked.components.OfType<Collider2D>().Any(c => c.enabled))
                    Message(clicked, "OnMouseDown");
                else
                    clicked = null;
            }
            else if (mouse == 2)
            {
                mouse = 0;
                Input.mouseUp = true;
                if (clicked != null)
                    Message(clicked, "OnMouseUp");
            }
            Update("Update");
            foreach (var call in invokes.Where(c => c.due <= Time.time).OrderBy(c => c.due).ToList())
            {
                invokes.Remove(call);
                if (!call.owner.destroyed)
                    Send(call.owner, call.method);
            }
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.due <= Time.time && !Step(r))
                    routines.Remove(r);
            }
            Update("LateUpdate");
            Input.mouseUp = false;
            Input.escape = false;
            inFrame = false;
            if (pendingScene >= 0)
                LoadPending();
        }

        internal static int SceneIndex(string name)
        {
            return scenes.FindIndex(s => s.name == name);
        }

        /// <summary>Replaces every object at the end of the frame, or at once outside one.</summary>
        internal static void Load(int index)
        {
            pendingScene = index;
            // Outside a frame the scene is replaced at once, unlike Unity, which loads it in a
            // later frame.
            if (!inFrame)
                LoadPending();
        }

        static void LoadPending()
        {
            ActiveScene = pendingScene;
            pendingScene = -1;
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            mouse = 0;
            Console.WriteLine("scene: " + scenes[ActiveScene].name);
            building = true;
            scenes[ActiveScene].build();
            building = false;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
                Activate(root);
        }

        /// <summary>Awake (once) then OnEnable for each script that has just come into play.</summary>
        internal static void Activate(GameObject go)
        {
            if (building || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.live && !b.destroyed && go.activeInHierarchy)
                {
                    b.live = true;
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                    Send(b, "OnEnable");
                }
            foreach (Transform child in go.transform.children.ToList())
                Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            // Only marks the scripts as not live and sends no OnDisable, unlike Unity, which sends
            // OnDisable to each enabled script of an object it deactivates.
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
                b.live = false;
            foreach (Transform child in go.transform.children.Where(c => c.gameObject.active))
                Deactivate(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
                component.gameObject.components.Remove(component);
            else if (obj is GameObject go)
            {
                go.transform.parent = null;
                Remove(go);
            }
        }

        static void Remove(GameObject go)
        {
            objects.Remove(go);
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children)
                Remove(child.gameObject);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((Time.time + delay, owner, method));
        }

        /// <summary>Runs to the first yield at once, then one step each time its wait is over.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            if (Step(r))
                routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.steps.MoveNext())
                return false;
            r.due = Time.time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        static List<MonoBehaviour> Running()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(Runs).ToList();
        }

        static bool Runs(MonoBehaviour b)
        {
            return b.live && b.enabled && !b.destroyed;
        }

        static void Update(string message)
        {
            foreach (MonoBehaviour b in Running())
                if (b.started && Runs(b))
                    Send(b, message);
        }

        static void Message(GameObject go, string message)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (Runs(b))
                    Send(b, message);
        }

        /// <summary>Calls a method of any access by name, as Unity's messages do.</summary>
        internal static void Send(MonoBehaviour b, string name)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
                methods[(b.GetType(), name)] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown in a message is rethrown to the caller, ending the frame and
                // the host loop. Unity instead logs the exception and goes on with the other
                // scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.Load(Host.SceneIndex(sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.Load(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.ActiveScene };
        }
    }
}
