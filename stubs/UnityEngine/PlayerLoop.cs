// Stand-in for the Unity player's loop and scene loading (and UnityEngine.SceneManagement): the host
// registers the build scenes and drives the frames; the scripts' messages are called by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;
            public int resumeFrame;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        internal static string sceneName = "";
        static bool loaded;
        static int sceneToLoad = -1, frame;
        static double clock;

        public static bool QuitCalled { get; internal set; }

        public static void Register(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        internal static void RequestLoad(int buildIndex) => sceneToLoad = buildIndex;

        public static void Load(int buildIndex)
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects = new List<GameObject>();
            routines = new List<Routine>();
            sceneToLoad = -1;
            sceneName = scenes[buildIndex].name;
            loaded = false;
            scenes[buildIndex].build();
            loaded = true;
            foreach (var g in objects.ToList()) Wake(g);
            StartPending();
        }

        public static void HoldKey(KeyCode key) => nextKeys.Add(key);

        public static void Frame(float seconds)
        {
            if (sceneToLoad >= 0) Load(sceneToLoad);
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            frame++;
            lastKeys.Clear();
            lastKeys.UnionWith(keys);
            keys.Clear();
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
            StartPending();
            // FixedUpdate is sent once per frame with that frame's deltaTime, unlike Unity, which
            // sends it at its own fixed time step, zero or more times a frame.
            Send("FixedUpdate");
            Send("Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame >= r.resumeFrame && clock >= r.resumeAt - 1e-6) Step(r);
            }
            Send("LateUpdate");
        }

        public static void Trigger(GameObject target, Collider other)
        {
            if (!target.activeInHierarchy || !other.gameObject.activeInHierarchy) return;
            // Only the target's behaviours get OnTriggerEnter, unlike Unity, which sends it to the
            // objects on both sides of the contact.
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter", other);
        }

        internal static void Wake(GameObject root)
        {
            if (!loaded || !root.activeInHierarchy) return;
            foreach (var b in root.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var child in root.transform.children.ToList()) Wake(child.gameObject);
        }

        static IEnumerable<MonoBehaviour> Running() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
                .Where(b => b.enabled && b.awoken).ToList();

        static void StartPending()
        {
            foreach (var b in Running().Where(b => !b.started))
            {
                if (!b.gameObject.activeInHierarchy || !b.enabled) continue;
                b.started = true;
                Call(b, "Start");
            }
        }

        static void Send(string message)
        {
            foreach (var b in Running())
                if (b && b.gameObject.activeInHierarchy && b.enabled) Call(b, message);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Report(e, r.owner, "coroutine"); more = false; }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.resumeFrame = frame + 1;
            // Only WaitForSeconds delays a coroutine; any other yielded value, a nested coroutine
            // included, resumes it the next frame, unlike Unity, which waits for a nested
            // coroutine to finish.
            r.resumeAt = clock + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal static void Invoke(MonoBehaviour owner, string methodName, float delay)
        {
            routines.Add(new Routine { owner = owner, routine = Delayed(owner, methodName), resumeAt = clock + delay, resumeFrame = frame + 1 });
        }

        static IEnumerator Delayed(MonoBehaviour owner, string methodName)
        {
            Call(owner, methodName);
            yield break;
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(b, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException, b, message); }
        }

        internal static void Report(Exception e, Object where, string message) =>
            Console.WriteLine($"exception: {e.GetType().Name}: {e.Message} (in {where.GetType().Name}.{message} on {where.name})");
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = PlayerLoop.sceneName };
        public static void LoadScene(int sceneBuildIndex) => PlayerLoop.RequestLoad(sceneBuildIndex);
        public static void LoadSceneAsync(int sceneBuildIndex) => PlayerLoop.RequestLoad(sceneBuildIndex);
    }
}
