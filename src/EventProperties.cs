/*
 * Serializable key/value descriptors: the abstract base holds a string Key, and each subclass adds
 * one typed Value (bool, float, string or int).
 */
using System;

[Serializable]
public abstract class EventPropertyDescriptor
{
    /// <summary>
    /// Key is the only field that all four descriptor types share.
    /// </summary>
    public string Key;
}

[Serializable]
public class BooleanPropertyDescriptor : EventPropertyDescriptor
{
    public bool Value;
}

[Serializable]
public class FloatPropertyDescriptor : EventPropertyDescriptor
{
    public float Value;
}

[Serializable]
public class StringPropertyDescriptor : EventPropertyDescriptor
{
    public string Value;
}

[Serializable]
public class IntegerPropertyDescriptor : EventPropertyDescriptor
{
    public int Value;
}
