// Stand-in for the Unity engine: base of every engine object, with Destroy and Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of the engine objects: a destroyed object compares equal to null, and Destroy takes
    /// effect at once, not after the current Update loop as in Unity.
    /// </summary>
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.parent = null;
                go.destroyTree();
            }
            else
            {
                Component c = obj as Component;
                if (c != null) c.gameObject.removeComponent(c);
                obj.destroyed = true;
            }
        }

        /// <summary>
        /// Copies the object's GameObject with its children and components; references inside the
        /// copied tree point at the copies, others stay shared. The copies wake like new objects.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = cloneTree(src, null, map, pairs);
            foreach (var p in pairs)
            {
                for (Type t = p.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    if (t == typeof(MonoBehaviour)) continue;
                    // Every field is copied, private and unserialized ones included, where Unity
                    // copies only serialized fields.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(p.Value, remap(f.GetValue(p.Key), map));
                    }
                }
                p.Value.onCloned();
            }
            foreach (var p in pairs) Engine.wake(p.Value);
            return (T)map[original];
        }

        static GameObject cloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            // The copy keeps the source's name, without the "(Clone)" suffix that Unity adds.
            GameObject go = new GameObject(src.name);
            go.activeSelf = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.attach(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in src.transform.children.ToArray())
            {
                cloneTree(child.gameObject, go.transform, map, pairs);
            }
            return go;
        }

        static object remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out Object m) ? m : o;
            Array a = value as Array;
            if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(remap(a.GetValue(i), map), i);
                return na;
            }
            return value;
        }

        public override string ToString() { return name; }
    }
}
