// Stand-in for Unity's scene objects (UnityEngine.Object, GameObject, Component, Transform, MonoBehaviour):
// a destroyed object compares equal to null, as in Unity
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destruction takes effect at once in this stub; Unity's Destroy waits until the current
        /// Update loop has finished.
        /// </summary>
        public static void Destroy (Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                GameObject.all.Remove(gameObject);
                gameObject.components.ForEach(component => component.destroyed = true);
                gameObject.transform.children.ForEach(child => Destroy(child.gameObject));
            }
        }

        static bool IsNull (Object obj) => obj is null || obj.destroyed;

        public static bool operator == (Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator != (Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject (string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T> () where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
            {
                component.Call("Awake");
            }
            return component;
        }

        public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// This stub only sets the flag. Unity also calls OnEnable or OnDisable, runs an Awake
        /// deferred while the object was inactive, and deactivates the object's children in the
        /// hierarchy.
        /// </summary>
        public void SetActive (bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T> () => gameObject.GetComponent<T>();

        // Calls a message such as Awake, Start or Update where the script has one, as Unity does
        internal void Call (string message)
        {
            if (!messages.TryGetValue((GetType(), message), out MethodInfo method))
            {
                method = messages[(GetType(), message)] = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            }
            if (method != null)
            {
                Engine.Guard(() => method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
            }
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// A plain stored value in this stub; in Unity a child's position moves with its parent.
        /// </summary>
        public Vector3 position { get; set; }

        public void SetParent (Transform parent) => parent.children.Add(this);

        public Transform Find (string name) => children.Find(child => child.gameObject.name == name);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }
}
