// A plain stand-in for the Unity engine, not rebuilt: only the members that the scripts and the
// start call, with no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Copies the original's object tree, lists and plain objects included, with references inside
    /// it pointing at the copies. The copy has no parent.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        GameObject root = original as GameObject ?? (original as Component).gameObject;
        Dictionary<object, object> copies = new Dictionary<object, object>();
        // Every instance field is copied here, private and unserialized ones included, and the
        // copy keeps the original's name. Unity copies only serialized fields and adds "(Clone)"
        // to the name.
        T copy = (T)Copy(original, root.transform, copies);
        ((GameObject)copies[root]).transform.parentTransform = null;
        return copy;
    }

    private static object Copy(object value, Transform root, Dictionary<object, object> copies)
    {
        if (value == null || value is string || value is Delegate || value.GetType().IsValueType || !Inside(value, root))
        {
            return value;
        }
        if (copies.TryGetValue(value, out object copy))
        {
            return copy;
        }
        IList list = value as IList;
        copy = list != null ? Activator.CreateInstance(value.GetType()) : RuntimeHelpers.GetUninitializedObject(value.GetType());
        copies[value] = copy;
        if (list != null)
        {
            foreach (object element in list)
            {
                ((IList)copy).Add(Copy(element, root, copies));
            }
            return copy;
        }
        for (Type type = value.GetType(); type != null; type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                field.SetValue(copy, Copy(field.GetValue(value), root, copies));
            }
        }
        return copy;
    }

    // Plain objects go with their holder; engine objects are inside only under the root.
    private static bool Inside(object value, Transform root)
    {
        Transform transform = value is Object ? (value as GameObject ?? (value as Component)?.gameObject)?.transform : root;
        while (transform != null && transform != root)
        {
            transform = transform.parent;
        }
        return transform == root;
    }
}

public class GameObject : Object
{
    private List<Component> components = new List<Component>();
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; private set; }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    /// <summary>
    /// Only the flag changes here. No OnEnable or OnDisable runs, unlike Unity, which calls them on
    /// the object's behaviours.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform
    {
        get { return gameObject.transform; }
    }
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    internal Transform parentTransform;
    private List<Transform> children = new List<Transform>();
    public Vector3 localScale;

    public Transform parent
    {
        get { return parentTransform; }
        set
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public void SetSiblingIndex(int index)
    {
        parentTransform.children.Remove(this);
        parentTransform.children.Insert(index, this);
    }
}

public struct Vector3
{
    public float x, y, z;
}

public class Sprite : Object
{
}

public static class Resources
{
    // Null where Resources/path.png is not beside the program, as for a missing asset.
    public static T Load<T>(string path) where T : Object, new()
    {
        bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
        return found ? new T { name = path } : null;
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Application
{
    // No scene is loaded without the engine.
    public static string loadedLevelName = "";
}
