// Stand-in for the Unity engine (not the engine itself): the host's part. It holds the objects,
// runs frames (Start, FixedUpdate, pointer messages, Update, coroutines, Invoke, then the
// end-of-frame destroys and scene load), and lets a host set the build list, the scene builders,
// the pointer and the keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FixedStep = 0.02f;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int resumeFrame;
        }

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysWereDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static Vector3 pointer;
        internal static bool pointerDown, pointerWasDown;
        internal static int loadedScene, pendingScene = -1;
        static GameObject pressed;
        static float fixedTime;
        internal static double clock;
        static int frame;

        /// <summary>Scene names by build index.</summary>
        public static string[] buildList = new string[0];
        /// <summary>What builds each scene, by build index.</summary>
        public static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();

        /// <summary>Empties the engine: objects, time, input, preferences, scenes.</summary>
        public static void Reset()
        {
            objects.Clear(); components.Clear(); destroyQueue.Clear(); routines.Clear(); invokes.Clear();
            keys.Clear(); keysWereDown.Clear(); PlayerPrefs.ints.Clear(); sceneBuilders.Clear();
            buildList = new string[0];
            pointer = Vector3.zero; pointerDown = pointerWasDown = false; pressed = null;
            loadedScene = 0; pendingScene = -1; fixedTime = 0; frame = 0; clock = 0;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1f;
            AudioListener.volume = 1f; Cursor.visible = true; Screen.sleepTimeout = 0;
        }

        /// <summary>Moves the pointer to world x, y and holds the button down or lets it go.</summary>
        public static void Pointer(float x, float y, bool down)
        {
            pointer = new Vector3(x, y, 0f);
            pointerDown = down;
        }

        public static void Key(KeyCode key, bool down)
        {
            if (down) keys.Add(key); else keys.Remove(key);
        }

        /// <summary>Runs frames of the given length until the span has passed.</summary>
        public static void Run(float seconds, float frameLength = FixedStep)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frameLength) Frame(frameLength);
        }

        /// <summary>Runs one frame of the given length; Time.time is the time at its start.</summary>
        public static void Frame(float frameLength = FixedStep)
        {
            frame++;
            Time.deltaTime = frameLength * Time.timeScale;

            foreach (Behaviour b in Live())
                if (!b.started && b.awoken)
                {
                    b.started = true;
                    object result = Send(b, "Start");
                    if (result is IEnumerator) ((MonoBehaviour)b).StartCoroutine((IEnumerator)result);
                }

            fixedTime += Time.deltaTime;
            // Runs every fixed step that is owed, with no cap, whereas Unity limits how many fixed
            // steps one slow frame can run by Time.maximumDeltaTime.
            while (fixedTime >= FixedStep - 1e-5f)
            {
                fixedTime -= FixedStep;
                foreach (Behaviour b in Live()) if (b.started) Send(b, "FixedUpdate");
            }

            SendPointer();

            foreach (Behaviour b in Live()) if (b.started) Send(b, "Update");

            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && frame >= r.resumeFrame && clock >= r.resumeAt - 1e-6) Step(r);

            foreach (Invocation i in invokes.ToArray())
                if (clock >= i.at - 1e-6)
                {
                    invokes.Remove(i);
                    if (i.owner) Send(i.owner, i.method);
                }

            EndOfFrame();
            pointerWasDown = pointerDown;
            keysWereDown.Clear(); keysWereDown.UnionWith(keys);
            clock += (double)frameLength * Time.timeScale;
            Time.time = (float)clock;
        }

        static List<Behaviour> Live()
        {
            List<Behaviour> live = new List<Behaviour>();
            foreach (Component c in components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.isActiveAndEnabled) live.Add(b);
            }
            return live;
        }

        static void SendPointer()
        {
            // The pressed object is whichever enabled collider box holds the pointer and has the
            // lowest z, and only OnMouseDown, OnMouseDrag and OnMouseUp are sent, whereas Unity
            // casts a ray from the camera and also sends OnMouseEnter, OnMouseOver, OnMouseExit
            // and OnMouseUpAsButton.
            if (pointerDown && !pointerWasDown)
            {
                pressed = null;
                float nearest = float.MaxValue;
                foreach (Component c in components)
                {
                    Collider col = c as Collider;
                    if (col == null || col.destroyed || !col.enabled || !col.gameObject.activeInHierarchy || !col.Holds(pointer)) continue;
                    if (col.transform.position.z <= nearest) { nearest = col.transform.position.z; pressed = col.gameObject; }
                }
                if (pressed) SendToBehaviours(pressed, "OnMouseDown");
            }
            else if (pointerDown && pressed && pressed.activeInHierarchy) SendToBehaviours(pressed, "OnMouseDrag");
            else if (!pointerDown && pointerWasDown && pressed)
            {
                if (pressed.activeInHierarchy) SendToBehaviours(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        static void SendToBehaviours(GameObject go, string message)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.isActiveAndEnabled) Send(b, message);
            }
        }

        static void EndOfFrame()
        {
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene < 0) return;
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            loadedScene = index;
            Action build;
            if (sceneBuilders.TryGetValue(index, out build)) build();
        }

        static void DestroyNow(Object o)
        {
            // No OnDisable or OnDestroy is sent, unlike Unity, which calls both on destroyed
            // behaviours, including those of a scene being unloaded.
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
                return;
            }
            Component comp = (Component)o;
            comp.destroyed = true;
            comp.gameObject.components.Remove(comp);
            components.Remove(comp);
            routines.RemoveAll(r => r.owner == (object)comp);
            invokes.RemoveAll(i => i.owner == (object)comp);
        }

        /// <summary>Awake once, then OnEnable when enabled.</summary>
        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        /// <summary>The object and its children became active or inactive in the hierarchy.</summary>
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            // Deactivation removes the behaviours' coroutines but sends no OnDisable, which Unity
            // would call.
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || c.destroyed) continue;
                if (nowActive) Wake(b);
                else routines.RemoveAll(r => r.owner == (object)b);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        /// <summary>Runs the coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch { routines.Remove(r); throw; }
            if (!more) { routines.Remove(r); return; }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds, such as a Coroutine, resumes after one
            // frame, whereas Unity waits for that coroutine to end; a WaitForSeconds(0) yielded
            // before the frame's coroutine pass resumes within that same frame, where Unity waits
            // at least one frame.
            r.resumeFrame = frame + (wait == null ? 1 : 0);
            r.resumeAt = clock + (wait == null ? 0f : wait.seconds);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            methods[key] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>Calls the named message on the behaviour if it has one.</summary>
        internal static object Send(Behaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            // Only messages without parameters are sent, and no physics runs, so the collision and
            // trigger messages that Unity would call never arrive.
            return m == null || m.GetParameters().Length != 0 ? null : Call(b, m, new object[0]);
        }
    }
}
