using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;

/// <summary>
/// Small extension helpers shared by the game's scripts.
/// </summary>
public static class MyExtension
{
    /// <summary>One element picked at random (UnityEngine.Random); default when empty.</summary>
    public static T TakeRandom<T>(this IEnumerable<T> source)
    {
        var list = source as IList<T> ?? source.ToList();
        return list.Count == 0 ? default(T) : list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>Shuffles the list in place (UnityEngine.Random).</summary>
    public static void Shuffle<T>(this IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T item = list[i];
            list[i] = list[j];
            list[j] = item;
        }
    }

    public static bool IsNumericType(this Type type)
    {
        switch (Type.GetTypeCode(type))
        {
            case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
            case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
            case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                return true;
        }
        return false;
    }

    public static void DeleteAllChildren(this Transform transform)
    {
        foreach (Transform child in transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    /// <summary>Two-way binding of a toggle to a bool property; reverse shows the opposite value.</summary>
    public static IDisposable uBindToggleToProperty(this uFrameComponent component, Toggle toggle, P<bool> property, bool reverse)
    {
        toggle.isOn = property.Value != reverse;
        toggle.onValueChanged.AddListener(value => property.Value = value != reverse);
        return property.Subscribe(value => toggle.isOn = value != reverse).DisposeWith(component);
    }
}
