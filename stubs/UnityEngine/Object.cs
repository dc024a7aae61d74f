// Stand-in for the Unity engine: objects, components, transforms and messages, done plainly.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>Clones a GameObject with its components and children; the copies get Awake now and Start later.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            // Casts to GameObject, so passing a component as the original throws here, unlike
            // Unity, which clones that component's GameObject and returns the copy's matching
            // component.
            GameObject copy = Clone((GameObject)original, map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // For scripts, only public fields are copied here, unlike Unity, which also
                    // copies private fields marked SerializeField.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Public fields are the inspector's; the engine's own components copy all their state.
                        if (!field.IsPublic && type.Assembly != typeof(Object).Assembly) continue;
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && map.ContainsKey(value) ? map[value] : value);
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (MonoBehaviour script in copy.GetComponentsInChildren<MonoBehaviour>())
                Host.Send(script, "Awake", null);
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                if (component is Transform) continue;
                var clone = (Component)Activator.CreateInstance(component.GetType());
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>Destroys a GameObject with its components and children, at once.</summary>
        public static void Destroy(Object obj)
        {
            // Destruction happens at once here, and a component passed in throws at the cast,
            // unlike Unity, which waits until the end of the frame and, given a component, removes
            // only that component.
            var gameObject = (GameObject)obj;
            foreach (Transform child in gameObject.transform.children.ToArray())
                Destroy(child.gameObject);
            gameObject.transform.parent = null;
            foreach (Component component in gameObject.components)
                component.destroyed = true;
            Host.objects.Remove(gameObject);
            gameObject.destroyed = true;
        }

        /// <summary>Keeps the object (given a component, its GameObject) when another scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target is Component component ? component.gameObject : (GameObject)target).keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public Transform transform { get; }
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        /// <summary>(host) Adds a component; a script gets Awake at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script) Host.Send(script, "Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>The object itself first, then its children depth first in the order they were parented.</summary>
        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found) where T : class
        {
            foreach (Component component in components)
                if (component is T match) found.Add(match);
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Host.SendToObject(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = transform; t != null; t = t.parent)
                received |= Host.SendToObject(t.gameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver on " + name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return Host.objects.FindAll(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, value, options);
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessageUpwards(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// rotation and localScale are plain fields that leave children alone, unlike Unity, where
        /// a parent's rotation and scale turn, move and scale its children.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>World position; moving a transform moves its children with it.</summary>
        public Vector3 position
        {
            get { return worldPosition; }
            set
            {
                Vector3 delta = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children)
                    child.position = child.position + delta;
            }
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }
    }
}
