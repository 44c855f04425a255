// The host's part: blank placeholders for the game's prefabs and art. A getter's public reference
// fields get new blank children named after the field, arrays get the lengths the screens index,
// textures a plain size and curves a straight line from 0 to 1.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Placeholders
{
    public const int TEXTURE_WIDTH = 128;
    public const int TEXTURE_HEIGHT = 32;

    /// <summary>
    /// A blank object carrying the component, its fields filled in; parents names the fields whose
    /// objects sit under another field's object, as "txtTaskNames" under "ojTasks".
    /// </summary>
    public static GameObject build(string name, Type type, Dictionary<string, int> counts = null, Dictionary<string, string> parents = null)
    {
        GameObject root = new GameObject(name);
        Component c = root.AddComponent(type);
        fill(c, counts ?? new Dictionary<string, int>());
        foreach (var kv in parents ?? new Dictionary<string, string>())
        {
            Transform parent = transformOf(type.GetField(kv.Value).GetValue(c));
            object value = type.GetField(kv.Key).GetValue(c);
            foreach (object o in value as Array ?? new[] { value }) transformOf(o).parent = parent;
        }
        return root;
    }

    static Transform transformOf(object o)
    {
        return o as GameObject != null ? ((GameObject)o).transform : ((Component)o).transform;
    }

    static void fill(Component c, Dictionary<string, int> counts)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.DeclaringType.Assembly == typeof(Component).Assembly || f.GetValue(c) != null) continue;
            Type type = f.FieldType;
            if (type == typeof(AnimationCurve))
            {
                f.SetValue(c, new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
            }
            else if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
            {
                counts.TryGetValue(f.Name, out int n);
                Array a = Array.CreateInstance(type.GetElementType(), n);
                for (int i = 0; i < n; i++) a.SetValue(make(type.GetElementType(), f.Name + i, c.transform, counts), i);
                f.SetValue(c, a);
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                f.SetValue(c, make(type, f.Name, c.transform, counts));
            }
        }
    }

    static object make(Type type, string name, Transform parent, Dictionary<string, int> counts)
    {
        if (type == typeof(Texture)) return texture(name);
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            return Activator.CreateInstance(type);
        }
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform)) return go.transform;
        if (typeof(MyButton).IsAssignableFrom(type) || typeof(MySlider).IsAssignableFrom(type) || type == typeof(GUITexture))
        {
            go.AddComponent<GUITexture>().texture = texture(name);
            go.guiTexture.pixelInset = new Rect(0, 0, TEXTURE_WIDTH, TEXTURE_HEIGHT);
        }
        if (type == typeof(MyText)) go.AddComponent<GUIText>();
        Component c = type == typeof(GUITexture) ? go.guiTexture : go.AddComponent(type);
        fill(c, counts);
        return c;
    }

    public static Texture texture(string name)
    {
        return new Texture { name = name, width = TEXTURE_WIDTH, height = TEXTURE_HEIGHT };
    }
}
