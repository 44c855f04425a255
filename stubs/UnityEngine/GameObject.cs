// Stand-in for the Unity engine: scene objects, their components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the object's components in a list with the transform first, and answers activity,
    /// component lookups and messages from that list; unlike Unity, the animation, guiTexture and
    /// guiText properties add the component when none is attached instead of giving null.
    /// </summary>
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;

        public GameObject() : this("GameObject") { }

        public GameObject(string name)
        {
            this.name = name;
            attach(new Transform());
            Engine.register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        /// <summary>The object's own flag; it counts only while every parent is active too.</summary>
        public bool active { get { return activeSelf; } set { activeSelf = value; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            attach(c);
            Engine.wake(c);
            return c;
        }

        internal void attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        internal void removeComponent(Component c)
        {
            components.Remove(c);
            Engine.callDestroy(c);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            var list = new List<T>();
            collect(list, includeInactive);
            return list.ToArray();
        }

        void collect<T>(List<T> list, bool includeInactive) where T : class
        {
            if (!includeInactive && !activeSelf) return;
            list.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) child.gameObject.collect(list, includeInactive);
        }

        public Animation animation { get { return GetComponent<Animation>() ?? AddComponent<Animation>(); } }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>() ?? AddComponent<GUITexture>(); } }

        public GUIText guiText { get { return GetComponent<GUIText>() ?? AddComponent<GUIText>(); } }

        /// <summary>Calls the named method on every behaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour answers is dropped silently, whereas Unity's SendMessage
            // by default logs an error when there is no receiver.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (value == null) Engine.call(b, methodName);
                else Engine.call(b, methodName, value);
            }
        }

        internal void destroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.destroyTree();
            foreach (Component c in components.ToArray()) { Engine.callDestroy(c); c.destroyed = true; }
            destroyed = true;
            Engine.unregister(this);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public Animation animation { get { return owner.animation; } }

        public GUITexture guiTexture { get { return owner.guiTexture; } }

        public GUIText guiText { get { return owner.guiText; } }

        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return owner.GetComponentsInChildren<T>(includeInactive); }

        /// <summary>Lets a copy made by Instantiate take its own copy of state it must not share.</summary>
        internal virtual void onCloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>Calls the named method after the given seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invoke(this, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>Positions without rotation: a position is the parent's position plus localPosition.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// The world position ignores the parent's scale, which Unity applies along with the
        /// parent's rotation.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the world position, as the engine does.</summary>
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
    }
}
