// Stand-in for the Unity engine (not the engine itself): objects, components, transforms and
// behaviours, with the message order the game's scripts rely on (see EngineHost for the frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { if (obj) EngineHost.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            // Marks the root of any object's hierarchy, whereas Unity keeps only root objects and
            // warns when it is given a child.
            go.transform.root.gameObject.keepOnLoad = true;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) EngineHost.ActiveChanged(this, !was);
        }

        /// <summary>
        /// Names are compared whole, whereas Unity also accepts a hierarchy path such as
        /// Parent/Child.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed) return c as T;
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (FindComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            EngineHost.components.Add(c);
            Behaviour b = c as Behaviour;
            if (b != null && activeInHierarchy) EngineHost.Wake(b);
            return c;
        }

        Component FindComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        /// <summary>
        /// Calls the method on every behaviour of this object: with the value when it takes one
        /// parameter, without when it takes none; an IEnumerator method runs as a coroutine.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A method name that no behaviour has is skipped silently, whereas Unity's default
            // SendMessage logs an error when nothing receives it.
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || c.destroyed) continue;
                MethodInfo m = EngineHost.FindMethod(b.GetType(), methodName);
                if (m == null) continue;
                object[] args = m.GetParameters().Length == 1 ? new object[] { value } : new object[0];
                object result = EngineHost.Call(b, m, args);
                if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    /// <summary>
    /// World position is the parent's world position plus localPosition; rotation and scale are
    /// kept per object and not composed.
    /// </summary>
    public class Transform : Component
    {
        Vector3 local;
        Vector3 scale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public bool hasChanged;
        /// <summary>
        /// A plain field here: setting it neither turns the object nor sets hasChanged, unlike
        /// Unity, where eulerAngles sets the rotation.
        /// </summary>
        public Vector3 eulerAngles;

        public Vector3 localPosition { get { return local; } set { local = value; hasChanged = true; } }
        public Vector3 position
        {
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        public Vector3 localScale { get { return scale; } set { scale = value; hasChanged = true; } }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException, where Unity throws
        /// a UnityException.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                // Turning a behaviour off sends no OnDisable, unlike Unity.
                if (value && awoken && gameObject.activeInHierarchy) EngineHost.Send(this, "OnEnable");
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName);
            // Throws where Unity logs an error that the coroutine could not be started.
            if (m == null) throw new MissingMethodException(GetType().Name, methodName);
            object[] args = m.GetParameters().Length == 1 ? new object[] { value } : new object[0];
            return StartCoroutine((IEnumerator)EngineHost.Call(this, m, args));
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, at = EngineHost.clock + time });
        }
    }
}
