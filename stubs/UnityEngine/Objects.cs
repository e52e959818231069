// Stand-in for the game engine (UnityEngine), not the engine itself: objects with parents and
// active state, components, Awake on activation, Find, SendMessage, and destroyed objects that
// equal null. Only what the game's scripts call, plus what the host needs to lay out scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public override bool Equals(object o) { return o is Object other ? this == other : o is null && !this; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) Wake();
        }

        // Awake runs once per behaviour, the first time its object is active in the hierarchy.
        void Wake()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (b.awoken) continue;
                b.awoken = true;
                Engine.Call(b, "Awake", null);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy) child.gameObject.Wake();
            }
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour && activeInHierarchy) Wake();
            return c;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Engine.Call(b, methodName, value);
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
        }

        internal void Destroy()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 position { get; set; }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (newParent != null) newParent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
