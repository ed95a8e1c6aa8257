// Stands in for the Unity engine: objects, game objects, components and transforms.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Unity's null rule: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            // In Unity, Equals also counts a destroyed object as equal to null, as == does; in
            // this stub Equals compares references only, so a destroyed object's Equals(null) is
            // false.
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return EngineHost.Copy(original as GameObject, position, rotation) as T;
        }

        // Game objects only: the scripts destroy no single component.
        public static void Destroy(Object obj, float t = 0)
        {
            // Unity's Destroy also takes a single component and removes only that component; this
            // stub casts the argument to GameObject, so passing a component throws
            // InvalidCastException.
            EngineHost.timers.Add(new EngineHost.Timer { go = (GameObject)obj, due = Time.time + t });
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = (target as GameObject ?? (target as Component).gameObject).transform;
            while ((object)t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, asset;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            EngineHost.Attach(this, transform);
            EngineHost.all.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !asset && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            EngineHost.ActiveChanged(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            EngineHost.Attach(this, c);
            EngineHost.Wake();
            return c;
        }

        // Calls the named method, private too, on each behaviour: how animation events reach scripts.
        public void SendMessage(string methodName)
        {
            if (!EngineHost.Send(this, methodName, null)) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find treats a name containing '/' as a path through the
            // hierarchy; this stub matches the whole name against each object's own name, so a
            // path finds nothing.
            return EngineHost.all.Find(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void Invoke(string methodName, float time)
        {
            EngineHost.timers.Add(new EngineHost.Timer { target = this, method = methodName, due = Time.time + time });
        }
    }

    // Children follow their parent's position; rotation and scale stay local.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
        }
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if ((object)parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if ((object)newParent != null) newParent.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index) { return children[index]; }

        public int GetSiblingIndex()
        {
            if ((object)parentTransform != null) return parentTransform.children.IndexOf(this);
            return EngineHost.all.FindAll(g => (object)g.transform.parent == null).IndexOf(gameObject);
        }
    }
}
