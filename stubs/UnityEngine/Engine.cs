// Stand-in for the Unity engine: the player loop that a host drives (scenes, frames, messages). Not part of Unity's API.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> played = new List<string>();
        public static int frameCount;
        public static bool quit;
        internal static readonly List<GameObject> destroys = new List<GameObject>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Start(string scene)
        {
            objects.Clear();
            destroys.Clear();
            loads.Clear();
            played.Clear();
            AudioSource.playing.Clear();
            Physics2D.contacts.Clear();
            Input.Hold();
            Input.mouseObject = null;
            frameCount = 0;
            quit = false;
            Load(scene);
        }

        /// <summary>
        /// FixedUpdate runs exactly once per frame here, before Update, while Unity may run it zero
        /// or several times per frame. Awake, OnEnable, OnDisable and OnDestroy are never sent,
        /// unlike in Unity.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Send(null);
            Send("FixedUpdate");
            Physics2D.Step();
            Input.Mouse();
            Send("Update");
            foreach (var go in destroys.ToList())
            {
                Remove(go);
            }
            destroys.Clear();
            AudioSource.EndFrame();
            Input.EndFrame();
            var load = loads.FirstOrDefault(l => l.allowSceneActivation);
            if (load != null)
            {
                loads.Clear();
                Load(load.scene);
            }
        }

        static void Load(string scene)
        {
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                Remove(go);
            }
            scenes[scene]();
        }

        static void Remove(GameObject go)
        {
            go.destroyed = true;
            go.transform.SetParent(null, false);
            foreach (var o in objects.Where(o => Under(o, go)).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
        }

        static bool Under(GameObject o, GameObject root)
        {
            for (var t = o.transform; t != null; t = t.parent)
            {
                if (t.gameObject == root)
                {
                    return true;
                }
            }
            return false;
        }

        static void Send(string message)
        {
            foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
            {
                Call(b, message);
            }
        }

        internal static void Call(MonoBehaviour b, string message, object arg = null)
        {
            if (!b.enabled || !b.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!b.started)
            {
                b.started = true;
                Invoke(b, "Start");
            }
            if (message != null)
            {
                Invoke(b, message, arg);
            }
        }

        internal static void Invoke(MonoBehaviour b, string message, object arg = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
            {
                methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(b.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal string scene;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        /// <summary>
        /// The load here completes at the end of the current Frame whenever allowSceneActivation is
        /// true. This AsyncOperation has no progress or isDone, unlike Unity's.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var load = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(load);
            return load;
        }
    }
}
