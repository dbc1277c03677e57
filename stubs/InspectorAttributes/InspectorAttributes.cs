// Stand-in for the inspector attributes the game's fields carry (editor-only drawing hints; they hold their arguments).
using System;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class UseReferenceAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InspectorAttribute : Attribute
{
    public readonly string[] Args;
    public InspectorAttribute(params string[] args) { Args = args; }
}

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class ConditionalFieldAttribute : Attribute
{
    public readonly string PropertyToCheck;
    public readonly object[] CompareValues;
    public ConditionalFieldAttribute(string propertyToCheck, params object[] compareValues)
    {
        PropertyToCheck = propertyToCheck;
        CompareValues = compareValues;
    }
}
