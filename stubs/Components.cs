// Stands in for the Unity engine's services and components: time, input, camera, physics, prefs,
// and the renderers, texts and sounds, which only hold their state (nothing is drawn or heard).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, timeScale = 1;
    }

    public enum KeyCode { None, Return, Escape, Space }

    public static class Input
    {
        internal static Vector3 pointer, lastPointer, moved;
        internal static bool pressed, wasPressed, down, up;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        internal static void BeginFrame()
        {
            down = pressed && !wasPressed;
            up = !pressed && wasPressed;
            wasPressed = pressed;
            moved = pointer - lastPointer;
            lastPointer = pointer;
        }

        public static Vector3 mousePosition { get { return pointer; } }
        /// <summary>
        /// A held button counts as one touch in this stub, while in Unity the mouse does not add to
        /// Input.touchCount.
        /// </summary>
        public static int touchCount { get { return pressed ? 1 : 0; } }
        /// <summary>
        /// Only button 0 is tracked here, so buttons 1 and 2 always give false in this stub, unlike
        /// Unity, which also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && pressed; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        // The pointer's move since the last frame, times 0.1.
        public static float GetAxisRaw(string axis)
        {
            return axis == "Mouse X" ? moved.x * 0.1f : axis == "Mouse Y" ? moved.y * 0.1f : 0;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public BoxCollider collider;
    }

    // Orthographic, on an 800 x 1280 px screen, 100 px a world unit, the screen's centre on the camera.
    public class Camera : Behaviour
    {
        /// <summary>
        /// Gives the first enabled camera on an active object, in creation order, with no tag
        /// check, unlike Unity, which gives the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in EngineHost.all)
                {
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled && g.activeInHierarchy) return c;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - 400) / 100, c.y + (p.y - 640) / 100, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1)); }
    }

    public static class Physics
    {
        // Hits the front-most (lowest z) active, enabled box that holds the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            foreach (GameObject g in EngineHost.all)
            {
                BoxCollider box = g.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !g.activeInHierarchy) continue;
                Vector3 at = g.transform.position, scale = g.transform.localScale;
                if (Math.Abs(ray.origin.x - at.x - box.center.x * scale.x) <= Math.Abs(box.size.x * scale.x) / 2
                    && Math.Abs(ray.origin.y - at.y - box.center.y * scale.y) <= Math.Abs(box.size.y * scale.y) / 2
                    && (hit.collider == null || at.z < hit.collider.transform.position.z))
                    hit.collider = box;
            }
            return hit.collider != null;
        }
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 center, size = Vector3.one;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool played;
        public void Play() { played = true; }
        /// <summary>
        /// Stays true after Play for as long as the source is enabled, even with no clip set,
        /// unlike Unity, where isPlaying turns false when the clip ends.
        /// </summary>
        public bool isPlaying { get { return played && enabled; } }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public float time;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        /// <summary>
        /// withChildren is ignored and no particles exist, so only the time is reset or advanced in
        /// this stub.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
    }

    public static class Debug
    {
        public static readonly List<string> logs = new List<string>();
        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }

        static void Write(string level, object message)
        {
            logs.Add(level + ": " + message);
            Console.Error.WriteLine(level + ": " + message);
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> openedURLs = new List<string>();
        public static void OpenURL(string url) { openedURLs.Add(url); }
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() { vibrations++; }
    }

    // Sends nothing: the error is null unless the machine is set as offline.
    public class WWW : IDisposable
    {
        public readonly string url, error;
        public WWW(string url)
        {
            this.url = url;
            if (Application.internetReachability == NetworkReachability.NotReachable) error = "Cannot resolve destination host";
        }

        public void Dispose() { }
    }

    // In memory; the host may load and save them as lines of key=type:value.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }

        public static void Load(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('='), colon = line.IndexOf(':', eq + 1);
                if (eq < 0 || colon < 0) continue;
                string key = line.Substring(0, eq), type = line.Substring(eq + 1, colon - eq - 1), value = line.Substring(colon + 1);
                if (type == "int") values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                else if (type == "float") values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                else values[key] = value;
            }
        }

        public static void Save(string path)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in values)
                lines.Add(kv.Key + "=" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + ":"
                    + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(path, lines);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // Scenes are not files here: a load runs the builder that the host registered under that name.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.sceneToLoad = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = EngineHost.activeScene }; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component
    {
        public string text;
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}
