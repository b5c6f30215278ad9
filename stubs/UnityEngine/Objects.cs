// Stands in for the Unity engine: objects, components and the hierarchy, as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // Takes effect at the end of the frame
        public static void Destroy(Object obj)
        {
            // Only GameObjects can be destroyed here, and a component throws an invalid cast,
            // while Unity's Destroy removes just that component.
            Engine.destroying.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        // A destroyed object equals null, as in Unity
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            // Compares references only, unlike Unity, whose Equals treats a destroyed object as
            // equal to null.
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Calls the script's own Awake, Start or Update, private or not
        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class GameObject : Object
    {
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            activeSelf = true;
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            if (component is Transform replacing)
            {
                // A RectTransform takes the plain Transform's place
                replacing.TakePlaceOf(transform);
                components.Remove(transform);
                transform = replacing;
            }
            Attach(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
                // Awake runs at once even on an inactive object, whereas Unity delays it until the
                // object becomes active.
                behaviour.Call("Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(obj => obj.name == name && obj.activeInHierarchy);
        }

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Quaternion localRotation { get; set; }

        public int childCount
        {
            get { return children.Count; }
        }

        // World position: the parent's plus localPosition scaled by the parents' scale
        public Vector3 position
        {
            // Rotation is ignored here, unlike Unity, where the parents' rotation also turns the
            // offset.
            get { return parent is null ? localPosition : parent.position + Times(localPosition, parent.WorldScale); }
            set { localPosition = parent is null ? value : Over(value - parent.position, parent.WorldScale); }
        }

        private Vector3 WorldScale
        {
            get { return parent is null ? localScale : Times(localScale, parent.WorldScale); }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Keeps localPosition and throws for a null parent, whereas Unity's SetParent by default
        /// keeps the world position and takes null to make a root.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p.children.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            // Roots keep their creation order
            if (parent is null)
            {
                return;
            }
            parent.children.Remove(this);
            parent.children.Insert(index, this);
        }

        internal void TakePlaceOf(Transform old)
        {
            parent = old.parent;
            children = old.children;
            localPosition = old.localPosition;
            localScale = old.localScale;
            localRotation = old.localRotation;
            if (parent is not null)
            {
                parent.children[parent.children.IndexOf(old)] = this;
            }
            children.ForEach(child => child.parent = this);
        }

        private static Vector3 Times(Vector3 v, Vector3 scale)
        {
            return new Vector3(v.x * scale.x, v.y * scale.y, v.z * scale.z);
        }

        private static Vector3 Over(Vector3 v, Vector3 scale)
        {
            return new Vector3(v.x / scale.x, v.y / scale.y, v.z / scale.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        private AudioClip current;

        // A new clip stops what was playing
        public AudioClip clip
        {
            get { return current; }
            set { current = value; isPlaying = false; }
        }

        public float volume { get; set; } = 1;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }
    }

    public class Animation : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays true once called, while in Unity isPlaying turns false when the clip ends and
            // Play without a clip plays nothing.
            isPlaying = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }
}
