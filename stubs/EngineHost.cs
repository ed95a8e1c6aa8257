// Stands in for the Unity engine's player loop: scenes, frames, coroutines, timers and input.
// The host (the example or a test) registers scene builders, loads a scene and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float due;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitWhile
    {
        internal readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
    }

    public static class EngineHost
    {
        internal class Timer
        {
            public MonoBehaviour target;
            public string method;
            public GameObject go;
            public float due;
        }

        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene, sceneToLoad;
        static bool building;
        static int frameCount;

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        // Unloads every root object not kept by DontDestroyOnLoad, builds the scene, then wakes it.
        public static void LoadScene(string name)
        {
            foreach (GameObject g in all.ToArray())
                if ((object)g.transform.parent == null && !g.kept) DestroyNow(g);
            activeScene = name;
            building = true;
            // A name with no registered builder throws KeyNotFoundException here, after the old
            // scene's objects are already destroyed, unlike Unity, which logs an error and keeps
            // the current scene.
            try { scenes[name](); }
            finally { building = false; }
            Wake();
        }

        public static IEnumerable<GameObject> Roots() { return all.Where(g => (object)g.transform.parent == null); }

        // Takes a built object out of the scene, as a prefab that Instantiate copies.
        public static void Prefab(GameObject go)
        {
            go.asset = true;
            all.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
        }

        // The pointer in screen pixels (origin bottom left) and whether the button is held.
        public static void Mouse(float x, float y, bool pressed)
        {
            Input.pointer = new Vector3(x, y, 0);
            Input.pressed = pressed;
        }

        public static void Key(KeyCode key, bool held)
        {
            if (held) Input.keys.Add(key); else Input.keys.Remove(key);
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.destroyed && b.gameObject.activeInHierarchy) Send(b.gameObject, "OnApplicationPause", paused, b);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // Each frame lasts exactly 1/60 s of unscaled time here, unlike Unity, where deltaTime
            // is the measured length of the frame.
            Time.unscaledDeltaTime = 1f / 60;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += Time.unscaledDeltaTime;
            Input.BeginFrame();

            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }

            RaycastHit hit;
            if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                Send(hit.collider.gameObject, "OnMouseDown", null);

            foreach (GameObject g in all.ToArray())
            {
                Rigidbody2D body = g.GetComponent<Rigidbody2D>();
                if (body == null || !g.activeInHierarchy) continue;
                // A Rigidbody2D only moves by its velocity and slows by its drag in this stub,
                // with no gravity or collisions, unlike Unity's 2D physics.
                g.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                body.velocity = body.velocity * (1 / (1 + body.drag * Time.deltaTime));
            }

            // Only Update is called each frame in this stub, and FixedUpdate and LateUpdate, which
            // Unity also calls, are never sent.
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Runs(b)) Call(b, "Update");

            foreach (Timer t in timers.ToArray())
            {
                if (t.target == null || Time.time < t.due) continue;
                timers.Remove(t);
                Call(t.target, t.method);
            }

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.frame < frameCount && Ready(c)) Step(c);
            coroutines.RemoveAll(c => c.done);

            foreach (Timer t in timers.ToArray())
            {
                if ((object)t.go == null || Time.time < t.due) continue;
                timers.Remove(t);
                DestroyNow(t.go);
            }
            timers.RemoveAll(t => (object)t.go == null && t.target == null);

            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                LoadScene(scene);
            }
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Attach(GameObject go, Component c)
        {
            c.gameObject = go;
            c.transform = go.transform;
            c.destroyed = false;
            go.components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                b.awoken = b.started = false;
                behaviours.Add(b);
            }
        }

        // Awake for each behaviour whose object is active for the first time; deferred while a scene builds.
        internal static void Wake()
        {
            if (building) return;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (go.active) { Wake(); return; }
            foreach (Coroutine c in coroutines)
                if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            bool wasBuilding = building;
            building = true;
            GameObject copy = Clone(original, null);
            building = wasBuilding;
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake();
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { active = original.active };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
                if (!(c is Transform)) Attach(copy, c.Copy());
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>
        /// Marks the object, its children and their components as destroyed and ends their
        /// coroutines, but sends no OnDisable or OnDestroy, which Unity calls on each destroyed
        /// behaviour.
        /// </summary>
        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            if ((object)go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            all.Remove(go);
            behaviours.RemoveAll(b => b.destroyed);
            foreach (Coroutine c in coroutines)
                if (c.owner.destroyed) c.done = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (c.wait is WaitForSeconds) return Time.time >= c.due;
            WaitWhile waitWhile = c.wait as WaitWhile;
            if (waitWhile != null) return !waitWhile.predicate();
            Coroutine inner = c.wait as Coroutine;
            return inner == null || inner.done;
        }

        static void Step(Coroutine c)
        {
            c.frame = frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more) { c.done = true; return; }
            c.wait = c.routine.Current;
            WaitForSeconds seconds = c.wait as WaitForSeconds;
            if (seconds != null) c.due = Time.time + seconds.seconds;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Method(Type type, string name, int parameters)
        {
            MethodInfo m;
            if (!methods.TryGetValue((type, name, parameters), out m))
            {
                m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                methods[(type, name, parameters)] = m;
            }
            return m;
        }

        static void Call(MonoBehaviour b, string name) { Invoke(b, Method(b.GetType(), name, 0), null); }

        // Calls the method on each behaviour of the object (or only on one); false when none has it.
        internal static bool Send(GameObject go, string name, object arg, MonoBehaviour only = null)
        {
            bool found = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || (only != null && b != only)) continue;
                MethodInfo m = Method(b.GetType(), name, arg == null ? 0 : 1);
                if (m == null) continue;
                found = true;
                Invoke(b, m, arg == null ? null : new[] { arg });
            }
            return found;
        }

        static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
        {
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }
}
