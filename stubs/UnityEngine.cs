// Engine stand-in, not the engine: a plain replacement for the scene objects and the script life
// cycle of the game engine's UnityEngine API, with only the members that src/, the example and the
// tests call. It keeps the live objects, runs Awake, OnEnable and Start, Invokes, coroutines and
// end-of-frame Destroys; Time.RunFrames, which the engine does not have, lets the host advance time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as it does in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Clones the object with its children and components (field values copied); the clone's
        /// Awake and OnEnable run inside the call when it is active.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            // Only a GameObject can be cloned here, so passing a component throws
            // InvalidCastException; Unity also accepts a component and returns the clone's
            // matching component.
            GameObject clone = ((GameObject)original).CopyTree();
            bool active = clone.activeSelf;
            clone.activeSelf = false;
            clone.transform.SetParent(parent);
            clone.transform.localPosition = position;
            clone.transform.rotation = rotation;
            clone.SetActive(active);
            return clone;
        }

        /// <summary>
        /// Waits for the end of the frame, as the engine does.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here, and a component throws
            // InvalidCastException; unlike Unity, no OnDisable or OnDestroy is sent, and the
            // object is only marked destroyed and dropped.
            Time.doomed.Add((GameObject)obj);
        }

        // There are no scene loads here, so every object stays anyway.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            live.Add(this);
        }

        // Every object's transform is a RectTransform.
        public Transform transform { get; }

        public bool activeSelf { get; internal set; } = true;

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Deactivating sends no OnDisable here, unlike Unity; only becoming active has an effect.
        /// </summary>
        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                Enable();
            }
        }

        // Runs Awake (the first time) and OnEnable on this newly active object and its active children.
        internal void Enable()
        {
            foreach (Component component in components.ToArray())
            {
                component.Enable();
            }
            foreach (Transform child in transform)
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Enable();
                }
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                component.Enable();
            }
            return component;
        }

        public static GameObject Find(string name)
        {
            return live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>
        /// A component without the method is silently skipped here, while Unity by default logs an
        /// error when no receiver is found.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                component.Send(methodName);
            }
        }

        internal GameObject CopyTree()
        {
            // The clone keeps the original's name, whereas Unity appends "(Clone)".
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Skip(1))
            {
                Component clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform)
            {
                GameObject childCopy = child.gameObject.CopyTree();
                childCopy.transform.parent = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        internal void Release()
        {
            foreach (Transform child in transform)
            {
                child.gameObject.Release();
            }
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            live.Remove(this);
        }
    }

    public class Component : Object
    {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void Enable()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        // Calls the script's own method of that name with no arguments, if it has one.
        internal object Send(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal Component Copy()
        {
            // A shallow copy: fields that point at objects inside the copied tree still point at
            // the originals, whereas Unity remaps them to the clones.
            Component copy = (Component)MemberwiseClone();
            copy.awake = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Quaternion rotation;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; internal set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Matches direct children by name only; Unity also accepts a slash-separated path to
        /// deeper children.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        /// <summary>
        /// The local position is kept as it is; Unity's SetParent by default keeps the world
        /// position and recomputes the local one.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            bool wasActive = gameObject.activeInHierarchy;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (!wasActive && gameObject.activeInHierarchy)
            {
                gameObject.Enable();
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Time.Start(new Coroutine { owner = this, routine = routine });
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Time.Start(new Coroutine { owner = this, routine = (IEnumerator)Send(methodName), name = methodName });
        }

        public void StopCoroutine(string methodName)
        {
            Time.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
        }

        public void StopAllCoroutines()
        {
            Time.coroutines.RemoveAll(c => c.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            Time.invokes.Add((this, methodName, Time.After(time)));
        }

        public void CancelInvoke(string methodName)
        {
            Time.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal int resumeFrame;

        // Runs to the next yield; false once the routine has ended.
        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeFrame = wait == null ? Time.frame + 1 : Math.Max(Time.frame + 1, Time.After(wait.seconds));
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A frame lasts 1/60 s. Each frame runs the Starts still owed, then due Invokes, then due
    /// coroutine steps, then the Destroys asked for so far.
    /// </summary>
    public static class Time
    {
        internal static int frame;
        internal static readonly List<(MonoBehaviour owner, string name, int frame)> invokes = new List<(MonoBehaviour owner, string name, int frame)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();

        internal static int After(float seconds)
        {
            return frame + (int)Math.Ceiling(seconds * 60 - 0.0001);
        }

        internal static Coroutine Start(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
            if (!coroutine.Step())
            {
                coroutines.Remove(coroutine);
            }
            return coroutine;
        }

        /// <summary>
        /// The host's member, not the engine's: advances time by that many frames.
        /// </summary>
        public static void RunFrames(int count)
        {
            for (int n = 0; n < count; n++)
            {
                frame++;
                foreach (Component component in GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToArray())
                {
                    if (component.awake && !component.started)
                    {
                        component.started = true;
                        component.Send("Start");
                    }
                }
                invokes.RemoveAll(i => i.owner.destroyed);
                foreach (var invoke in invokes.Where(i => i.frame <= frame).OrderBy(i => i.frame).ToArray())
                {
                    if (invokes.Remove(invoke))
                    {
                        invoke.owner.Send(invoke.name);
                    }
                }
                // Coroutines here keep running while their object is inactive; Unity stops them
                // when the object is deactivated.
                coroutines.RemoveAll(c => c.owner.destroyed);
                foreach (Coroutine coroutine in coroutines.ToArray())
                {
                    if (coroutines.Contains(coroutine) && coroutine.resumeFrame <= frame && !coroutine.Step())
                    {
                        coroutines.Remove(coroutine);
                    }
                }
                foreach (GameObject gameObject in doomed.ToArray())
                {
                    gameObject.transform.parent?.children.Remove(gameObject.transform);
                    gameObject.Release();
                }
                doomed.Clear();
            }
        }
    }
}
