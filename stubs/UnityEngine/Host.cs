// Stand-in of the engine (UnityEngine), not a part of the game: the player loop that the host (the
// example, the tests) drives one frame at a time, with time, coroutines, Invoke, timed Destroy,
// scene loading and PlayerPrefs, as shared/engine.md describes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new();
        static readonly List<(GameObject obj, double at)> timers = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        static HashSet<(SphereCollider, SphereCollider)> contacts = new();
        static double time, fixedLag;
        internal static bool inFrame;
        internal static string sceneToLoad, sceneName;

        const float FIXED_STEP = 0.02f;
        // Slack for sums of frame times, so that 300 frames of 1/60 s make 5 s.
        const double EPSILON = 1e-6;

        // The objects in play, in the order they were made.
        public static List<GameObject> InPlay => objects.Where(o => o.inPlay).ToList();

        // An object that the host builds and holds out of play, for Instantiate to copy.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        // One frame of the given length.
        public static void Step(float seconds)
        {
            inFrame = true;
            float scaled = seconds * Time.timeScale;
            time += scaled;
            Time.time = (float)time;
            Time.deltaTime = scaled;
            foreach (MonoBehaviour b in Behaviours(false))
            {
                b.started = true;
                Send(b, "Start");
            }

            for (fixedLag += scaled; fixedLag >= FIXED_STEP - EPSILON; fixedLag -= FIXED_STEP)
            {
                Time.deltaTime = FIXED_STEP;
                foreach (MonoBehaviour b in Behaviours(true)) Send(b, "FixedUpdate");
                Physics();
            }

            Time.deltaTime = scaled;
            foreach (MonoBehaviour b in Behaviours(true)) Send(b, "Update");

            // Objects die only at the end of a frame, so an owner alive here stays so for the pass.
            invokes.RemoveAll(i => !i.owner);
            foreach (var i in invokes.Where(i => i.at <= time + EPSILON).ToList())
            {
                invokes.Remove(i);
                Call(i.owner, i.method);
            }

            routines.RemoveAll(r => !r.owner);
            foreach (var r in routines.Where(r => r.at <= time + EPSILON).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }

            // End of the frame: destroys, then the scene to load.
            foreach (var t in timers.Where(t => t.at <= time + EPSILON).ToList())
            {
                timers.Remove(t);
                Kill(t.obj);
            }

            if (sceneToLoad != null) Load();
            Input.EndFrame();
            inFrame = false;
        }

        static List<MonoBehaviour> Behaviours(bool started)
            => InPlay.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList();

        // Moves the bodies, then sends one message to each side of every pair that begins to touch.
        static void Physics()
        {
            List<GameObject> live = InPlay;
            foreach (Rigidbody rb in live.SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                rb.velocity += rb.force / rb.mass * FIXED_STEP;
                rb.force = Vector3.zero;
                rb.transform.root.position += rb.velocity * FIXED_STEP;
            }

            List<SphereCollider> colliders = live.SelectMany(o => o.components.OfType<SphereCollider>()).ToList();
            var touching = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    if (a.transform.root == b.transform.root || !HasBody(a) && !HasBody(b)) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    touching.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
            contacts = touching;
        }

        static bool HasBody(Collider c) => c.GetComponent<Rigidbody>() || c.transform.root.GetComponent<Rigidbody>();

        internal static void Send(GameObject o, string message, object arg)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Call(b, message, arg);
        }

        internal static void Send(Component c, string message)
        {
            if (c is MonoBehaviour b) Call(b, message);
        }

        // Calls a message by name, whatever its access; one that throws is reported as the
        // engine's console would, and play goes on.
        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo m))
            {
                m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(b.GetType(), message)] = m;
            }
            try
            {
                m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({b.GetType().Name}.{message})");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume(owner, routine);

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{e.GetType().Name}: {e.Message} ({owner.GetType().Name} coroutine)");
                return;
            }
            // yield return null comes back next frame, WaitForSeconds after that much scaled time.
            double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add((owner, routine, time + wait));
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

        internal static bool IsInvoking(MonoBehaviour owner, string method) => invokes.Any(i => ReferenceEquals(i.owner, owner) && i.method == method);

        internal static void Destroy(GameObject obj, float delay)
        {
            if (obj is not null) timers.Add((obj, time + delay));
        }

        // Destroying an object destroys its children.
        static void Kill(GameObject o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            objects.Remove(o);
            o.transform.parent?.children.Remove(o.transform);
            foreach (Transform child in o.transform.children.ToList()) Kill(child.gameObject);
        }

        // Copies an object with its components and children; references to the original's own
        // objects point at the copy's.
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Clone(original, null, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in map.Values.OfType<Component>().Where(c => c is not Transform))
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    }
                }
            }
            if (copy.inPlay)
            {
                foreach (Component c in map.Values.OfType<Component>()) Send(c, "Awake");
            }
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Where(c => c is not Transform))
            {
                Component clone = c.Clone();
                if (clone is MonoBehaviour b) b.started = false;
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        // Destroys everything of the old scene and has the host's builder make the new one.
        internal static void Load()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            timers.Clear();
            contacts.Clear();
            sceneName = sceneToLoad;
            sceneToLoad = null;
            SceneManagement.SceneManager.sceneBuilder?.Invoke(sceneName);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Kept in memory for the whole run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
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
        // The host's builder: makes the objects of the scene of that name.
        public static Action<string> sceneBuilder;

        // Takes effect at the end of the frame; outside a frame, at once.
        public static void LoadScene(string sceneName)
        {
            Host.sceneToLoad = sceneName;
            if (!Host.inFrame) Host.Load();
        }

        public static Scene GetActiveScene() => new Scene { name = Host.sceneName };
    }
}
