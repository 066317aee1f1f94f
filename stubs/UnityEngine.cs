// Stand-in for the Unity engine's objects and frame loop (no drawing, no sound, no physics): the part
// of UnityEngine that the game's scripts call, and Engine, which the host in example/ drives it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Unity makes a destroyed object compare equal to null. In this stub it stays non-null,
        /// and only this flag marks it.
        /// </summary>
        internal bool destroyed;

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(Object o)
        {
            if (o != null)
                Engine.doomed.Add(o);
        }

        public static void DontDestroyOnLoad(GameObject o)
        {
            o.kept = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored here, while Unity gives the copy that rotation.
            GameObject copy = original.Copy(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public readonly Transform transform;
        internal bool activeSelf = true, kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform(this);
            Engine.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Unity also calls OnEnable or OnDisable on the object's scripts. This stub only sets
            // the flag.
            activeSelf = value;
        }

        // Only an object that is active with all its parents is found.
        public static GameObject Find(string name)
        {
            // Unity also accepts a path with "/" separators. Here only an exact name matches.
            return Engine.Find(name, false);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    AddComponent(required.type);
            // Unity calls the new script's Awake at once. This stub calls no Awake.
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public void SendMessage(string method, object value = null)
        {
            if (!Engine.Send(this, method, value))
                Console.WriteLine("SendMessage " + method + " has no receiver on " + name);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.transform.Attach(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
                copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string name { get { return gameObject.name; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            // Unity points a copy's references to objects inside the copied hierarchy at their
            // clones. This memberwise copy keeps the old references.
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, body = routine });
        }
    }

    // A child's world position is its parent's plus its own local position; rotation is kept as
    // euler angles.
    public class Transform : Component
    {
        public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        internal Transform(GameObject owner)
        {
            gameObject = owner;
        }

        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale play no part in the world position.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            localEulerAngles = localEulerAngles + eulers;
        }

        // Keeps the world position.
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            Attach(p);
            position = world;
        }

        internal void Attach(Transform p)
        {
            Detach();
            parentTransform = p;
            if (p == null)
                Engine.roots.Add(gameObject);
            else
                p.children.Add(this);
        }

        internal void Detach()
        {
            if (parentTransform == null)
                Engine.roots.Remove(gameObject);
            else
                parentTransform.children.Remove(this);
        }
    }

    /// <summary>
    /// The engine's loop, driven by the host: a frame runs the new scripts' Start, every Update and the
    /// coroutines that are due, then destroys what was destroyed and loads a scene that was asked for.
    /// </summary>
    public static class Engine
    {
        public const float step = 1f / 60;
        // The builders of the scenes, by build index; the host registers them.
        public static Action[] scenes;
        // The script errors printed so far.
        public static readonly List<string> Errors = new List<string>();
        public static bool quit;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int frame, activeScene, loading = -1;
        private static readonly List<Routine> routines = new List<Routine>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        // Starts afresh: no objects, time 0, no prefs.
        public static void Restart()
        {
            foreach (GameObject g in roots.ToList())
                Kill(g);
            doomed.Clear();
            routines.Clear();
            Errors.Clear();
            PlayerPrefs.values.Clear();
            frame = 0;
            loading = -1;
            quit = false;
            Input.heldKey = KeyCode.None;
        }

        public static void Frame()
        {
            frame++;
            List<MonoBehaviour> live = Tree(roots, false).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (MonoBehaviour b in live)
                if (!b.destroyed && b.gameObject.activeInHierarchy)
                    Call(b, "Update", null);
            foreach (Routine r in routines.ToList())
                if (r.frame < frame && Time.time >= r.until - 0.0001f)
                    Step(r);
            foreach (Object o in doomed.ToList())
            {
                if (o is GameObject)
                    Kill((GameObject)o);
                else if (((Component)o).gameObject.components.Remove((Component)o))
                    o.destroyed = true;
            }
            doomed.Clear();
            if (loading >= 0)
                Load();
        }

        // A load destroys every root object not kept by DontDestroyOnLoad, then builds the scene.
        private static void Load()
        {
            activeScene = loading;
            loading = -1;
            foreach (GameObject g in roots.ToList())
                if (!g.kept)
                    Kill(g);
            try
            {
                scenes[activeScene]();
                Console.WriteLine("Scene " + activeScene + " loaded");
            }
            catch (Exception e)
            {
                Error(e);
            }
        }

        public static GameObject Find(string name, bool hidden)
        {
            return Tree(roots, hidden).FirstOrDefault(g => g.name == name);
        }

        // Every object in order, parents before their children; hidden ones only when asked.
        private static IEnumerable<GameObject> Tree(IEnumerable<GameObject> from, bool hidden)
        {
            foreach (GameObject g in from.ToList())
                if (hidden || g.activeSelf)
                {
                    yield return g;
                    foreach (GameObject child in Tree(g.transform.children.Select(t => t.gameObject), hidden))
                        yield return child;
                }
        }

        private static void Kill(GameObject g)
        {
            g.transform.Detach();
            Mark(g);
        }

        private static void Mark(GameObject g)
        {
            g.destroyed = g.transform.destroyed = true;
            foreach (Component c in g.components)
                c.destroyed = true;
            foreach (Transform child in g.transform.children)
                Mark(child.gameObject);
        }

        // A message to every script on the object, private methods included; false when none takes it.
        public static bool Send(GameObject g, string method, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                received |= Call(b, method, args);
            return received;
        }

        private static bool Call(MonoBehaviour b, string method, object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return false;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (Exception e)
            {
                Error(e is TargetInvocationException ? e.InnerException : e);
            }
            return true;
        }

        // Runs a coroutine to its next yield; a wait shorter than a frame takes one frame.
        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                return;
            try
            {
                if (!r.body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Error(e);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.frame = frame;
            r.until = Time.time + (wait == null ? 0 : wait.seconds);
            routines.Add(r);
        }

        // Printed, and the frame goes on, as in the engine's console.
        internal static void Error(Exception e)
        {
            string message = e.GetType().Name + ": " + e.Message;
            Errors.Add(message);
            Console.WriteLine("Script error: " + message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }
    }
}
