// Stand-in for uFrame's IOC container (uFrame.IOC): named/unnamed instances, [Inject] on fields and properties, CreateInstance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute() { }
        public InjectAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    // Instances are kept in registration order; registering the same (type, name) again replaces the entry in place.
    public class UFrameContainer
    {
        class Entry { public Type Type; public string Name; public object Instance; }
        readonly List<Entry> _entries = new List<Entry>();

        Entry Find(Type t, string name) => _entries.FirstOrDefault(e => e.Type == t && e.Name == name);

        public void RegisterInstance(Type baseType, object instance, string name = null)
        {
            var e = Find(baseType, name);
            if (e == null) _entries.Add(e = new Entry { Type = baseType, Name = name });
            e.Instance = instance;
        }

        // Exact (type, name) first; else the latest instance under that name that is of the requested type; asked
        // for the container, the container itself.
        public object Resolve(Type baseType, string name = null)
        {
            if (string.IsNullOrEmpty(name)) name = null;
            var e = Find(baseType, name);
            if (e != null) return e.Instance;
            for (int i = _entries.Count - 1; i >= 0; i--)
                if (_entries[i].Name == name && baseType.IsInstanceOfType(_entries[i].Instance))
                    return _entries[i].Instance;
            return baseType.IsInstanceOfType(this) ? this : null;
        }

        public IEnumerable<object> ResolveAll(Type baseType) => _entries.Where(e => e.Type == baseType).Select(e => e.Instance).Distinct().ToList();

        static readonly Dictionary<Type, List<(MemberInfo member, Type type, string name)>> _plans = new Dictionary<Type, List<(MemberInfo, Type, string)>>();

        static List<(MemberInfo member, Type type, string name)> Plan(Type type)
        {
            if (_plans.TryGetValue(type, out var plan)) return plan;
            plan = new List<(MemberInfo, Type, string)>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(object) && t.Namespace != "UnityEngine"; t = t.BaseType)
            {
                foreach (var f in t.GetFields(flags))
                    if (f.GetCustomAttribute<InjectAttribute>(false) is InjectAttribute a) plan.Add((f, f.FieldType, a.Name));
                foreach (var p in t.GetProperties(flags))
                    if (p.GetCustomAttribute<InjectAttribute>(false) is InjectAttribute a && p.GetSetMethod(true) != null) plan.Add((p, p.PropertyType, a.Name));
            }
            return _plans[type] = plan;
        }

        // Fills [Inject] members; a member whose dependency is not registered is left as it is.
        public void Inject(object obj)
        {
            if (obj == null) return;
            foreach (var (member, type, name) in Plan(obj.GetType()))
            {
                var value = Resolve(type, name);
                if (value == null) continue;
                if (member is FieldInfo f) f.SetValue(obj, value);
                else ((PropertyInfo)member).SetValue(obj, value);
            }
        }

        public void InjectAll()
        {
            foreach (var instance in _entries.Select(e => e.Instance).Distinct().ToList()) Inject(instance);
        }

        // Uses the constructor with the most parameters that can all be resolved (or have defaults), then injects.
        public object CreateInstance(Type type)
        {
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var ps = ctor.GetParameters();
                var values = new object[ps.Length];
                bool ok = true;
                for (int i = 0; i < ps.Length && ok; i++)
                {
                    values[i] = Resolve(ps[i].ParameterType) ?? (ps[i].HasDefaultValue ? ps[i].DefaultValue : null);
                    ok = values[i] != null || ps[i].HasDefaultValue;
                }
                if (!ok) continue;
                var obj = ctor.Invoke(values);
                Inject(obj);
                return obj;
            }
            throw new InvalidOperationException("uFrame container: no constructor of " + type + " can be satisfied");
        }
    }
}
