/*
 * Reflection extension helpers that treat a MemberInfo uniformly by its member kind, either to get
 * the type it carries or to read its current value from an object.
 */
using System;
using System.Reflection;

public static class ReflectionsUtils
{
    public static Type GetUnderlyingType(this MemberInfo member)
    {
        // For a method, the type returned is its return type, while constructors, nested types and
        // every other kind reach the exception.
        switch (member.MemberType)
        {
            case MemberTypes.Event:
                return ((EventInfo)member).EventHandlerType;
            case MemberTypes.Field:
                return ((FieldInfo)member).FieldType;
            case MemberTypes.Method:
                return ((MethodInfo)member).ReturnType;
            case MemberTypes.Property:
                return ((PropertyInfo)member).PropertyType;
            default:
                throw new ArgumentException
                (
                 "Input MemberInfo must be if type EventInfo, FieldInfo, MethodInfo, or PropertyInfo"
                );
        }
    }

    public static object GetValue(this MemberInfo memberInfo, object forObject)
    {
        // Only fields and properties are readable, and methods and events throw here even though
        // GetUnderlyingType accepts them.
        if (memberInfo.MemberType == MemberTypes.Field)
        {
            return ((FieldInfo) memberInfo).GetValue(forObject);
        }
        else if (memberInfo.MemberType == MemberTypes.Property)
        {
            // Null index arguments read an ordinary property, and for static fields or properties
            // forObject may be null.
            return ((PropertyInfo) memberInfo).GetValue(forObject, null);
        }
        else
        {
            throw new ArgumentException("Input MemberInfo must be of type FieldInfo or PropertyInfo");
        }
    }
}
