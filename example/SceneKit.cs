/*
 * Shared building helpers for both scenes: Obj makes a positioned GameObject, Add attaches
 * components, Set writes a field or property by name, Art makes a placeholder sprite, and Prefabs
 * is the lazily made, inactive holder that keeps templates out of play.
 */
using System;
using System.Reflection;
using UnityEngine;

public static class SceneKit
{
    static GameObject prefabs;

    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        // SetParent with false keeps local values, and the position is then set locally, so x and
        // y are offsets from the parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>
    /// Searches from the runtime type up through its base types for a field, then a property; the
    /// nearest match wins. A primitive target type gets a converted value, so 100 fits a float
    /// field, and an unknown name throws MissingFieldException.
    /// </summary>
    public static void Set(object target, string field, object value)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, all);
            var p = f == null ? t.GetProperty(field, all) : null;
            var type = f?.FieldType ?? p?.PropertyType;
            if (type == null) continue;
            if (type.IsPrimitive && value is IConvertible) value = Convert.ChangeType(value, type);
            if (f != null) f.SetValue(target, value); else p.SetValue(target, value);
            return;
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    public static GameObject Prefabs
    {
        get
        {
            if (prefabs == null)
            {
                prefabs = new GameObject("Prefabs");
                prefabs.SetActive(false);
            }
            return prefabs;
        }
    }

    public static Sprite Art(float w, float h) => new Sprite(w, h);
}
