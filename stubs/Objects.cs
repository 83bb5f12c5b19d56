// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms of a
// plain scene graph. Nothing is drawn or heard; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target) { Root(target).kept = true; }

        public static Object Instantiate(Object original) { return Engine.Clone(Root(original), null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(Root(original), position, rotation);
        }

        static GameObject Root(Object o) { return o is Component c ? c.gameObject : (GameObject)o; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool self = true, kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public void SetActive(bool value)
        {
            self = value;
            if (value) Engine.AwakeAll(this);
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components) if (c is T t) return t;
            return null;
        }

        public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.AwakeAll(this);
            return c;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Broadcast(methodName) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver on " + name);
        }

        bool Broadcast(string methodName)
        {
            bool received = Engine.Send(this, methodName, null);
            foreach (Transform child in transform) received |= child.gameObject.Broadcast(methodName);
            return received;
        }

        public static GameObject Find(string name)
        {
            // Only exact name equality is tried here; Unity's Find also treats a name containing
            // '/' as a path through the hierarchy.
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag simply finds nothing here, and the same holds for
            // FindGameObjectsWithTag, unlike Unity, which throws for a tag that is not defined.
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            gameObject.BroadcastMessage(methodName, options);
        }

        /// <summary>Copies this component for a clone; the engine's own state starts afresh.</summary>
        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing here, whereas Unity's StartCoroutine returns a Coroutine that can be
        /// passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        public void StopAllCoroutines() { Engine.routines.ForEach(r => { if (r.owner == this) r.dead = true; }); }

        public static void print(object message) { Debug.Log(message); }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    /// <summary>A child follows its parent's position and rotation; scale stays local.</summary>
    public sealed class Transform : Component, IEnumerable
    {
        Transform parent_;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Write-only here; Unity's localEulerAngles can also be read.
        /// </summary>
        public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 position
        {
            // Parent scale never enters here, so a scaled parent doesn't stretch a child's offset
            // as it does in Unity; the parent setter likewise leaves localScale alone where Unity
            // adjusts it to keep world scale.
            get { return parent_ == null ? localPosition : parent_.position + parent_.rotation * localPosition; }
            set { localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position); }
        }

        public Quaternion rotation
        {
            get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
            set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
        }

        /// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
        public Transform parent
        {
            get { return parent_; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parent_?.children.Remove(this);
                parent_ = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
