// A stand-in for Unity's engine (UnityEngine): objects, components and behaviours, with only
// the members the game's scripts call and what the example needs to drive them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Models Unity's objects as plain lists: each new GameObject, and each Behaviour attached to
    /// one, joins Engine's shared lists, and Destroy only queues the object for Engine. Lookups by
    /// name, tag and type scan those lists.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original);
        }

        /// <summary>
        /// The rotation is ignored here, unlike Unity, which applies it to the copy; only the
        /// position is set.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            ((copy as GameObject) ?? (copy as Component).gameObject).transform.position = position;
            return copy;
        }

        /// <summary>Done at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Marks the topmost parent rather than the object itself, whereas Unity keeps only
            // root objects and does not climb to the root for a child.
            GameObject go = (target as GameObject) ?? (target as Component).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.keptOnLoad = true;
        }
    }

    public class ScriptableObject : Object { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keptOnLoad;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.AwakeTree(this);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b) Engine.behaviours.Add(b);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.AwakeTree(this);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Itself, then its active children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>Active objects only.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && !go.destroyed && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Calls the method of that name on every behaviour of this object, whatever its access.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { Convert.ChangeType(value, ps[0].ParameterType) };
                Engine.Invoke(m, c, args);
                received = true;
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;
        public Vector3 position;

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }

        public void SetParent(Transform newParent)
        {
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = newParent;
            if (newParent != null) newParent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal virtual void Tick() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();

        public static void print(object message) { Debug.Log(message); }

        /// <summary>Repeats in scaled time: a time scale of 0 holds it.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Engine.Invocation { method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            foreach (Engine.Invocation i in invokes) i.cancelled = true;
            invokes.Clear();
        }

        public void CancelInvoke(string methodName)
        {
            foreach (Engine.Invocation i in invokes) if (i.method == methodName) i.cancelled = true;
            invokes.RemoveAll(i => i.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Exists(i => i.method == methodName);
        }
    }
}
