// Stand-in for the inspector attributes the game's fields carry (editor-only drawing hints: nothing reads them at run time).
using System;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class UseReferenceAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InspectorAttribute : Attribute { public InspectorAttribute(params string[] args) { } }

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class ConditionalFieldAttribute : Attribute { public ConditionalFieldAttribute(string propertyToCheck, params object[] compareValues) { } }
