// Stand-in for uFrame's IOC container (uFrame.IOC): named/unnamed registrations, [Inject] on fields and properties, CreateInstance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute() { }
        public InjectAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public interface IUFrameContainer
    {
        void Register(Type baseType, Type concreteType, string name = null);
        void RegisterInstance(Type baseType, object instance, string name = null);
        object Resolve(Type baseType, string name = null);
        IEnumerable<object> ResolveAll(Type baseType);
        void Inject(object obj);
        void InjectAll();
        object CreateInstance(Type type, params object[] args);
    }

    // Instances are kept in registration order; registering the same (type, name) again replaces the entry in place.
    public class UFrameContainer : IUFrameContainer
    {
        class Entry { public Type Type; public string Name; public object Instance; public Type Concrete; }
        readonly List<Entry> _entries = new List<Entry>();

        Entry Find(Type t, string name) => _entries.FirstOrDefault(e => e.Type == t && e.Name == name);

        void Put(Type t, string name, object instance, Type concrete)
        {
            var e = Find(t, name);
            if (e == null) _entries.Add(e = new Entry { Type = t, Name = name });
            e.Instance = instance; e.Concrete = concrete;
        }

        public void Register(Type baseType, Type concreteType, string name = null) => Put(baseType, name, null, concreteType);
        public void RegisterInstance(Type baseType, object instance, string name = null) => Put(baseType, name, instance, null);

        // Exact (type, name) first; else the latest instance under that name that is of the requested type.
        public object Resolve(Type baseType, string name = null)
        {
            if (string.IsNullOrEmpty(name)) name = null;
            var e = Find(baseType, name);
            if (e != null) return e.Instance ?? CreateInstance(e.Concrete);
            for (int i = _entries.Count - 1; i >= 0; i--)
                if (_entries[i].Name == name && _entries[i].Instance != null && baseType.IsInstanceOfType(_entries[i].Instance))
                    return _entries[i].Instance;
            return baseType.IsInstanceOfType(this) ? this : null;
        }

        public IEnumerable<object> ResolveAll(Type baseType) =>
            _entries.Where(e => e.Type == baseType).Select(e => e.Instance ?? CreateInstance(e.Concrete)).Distinct().ToList();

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
            foreach (var instance in _entries.Select(e => e.Instance).Where(i => i != null && i != this).Distinct().ToList())
                Inject(instance);
        }

        // Uses the constructor with the most parameters that can all be taken from args or resolved, then injects.
        public object CreateInstance(Type type, params object[] args)
        {
            args = args ?? new object[0];
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var ps = ctor.GetParameters();
                var values = new object[ps.Length];
                var used = new HashSet<int>();
                bool ok = true;
                for (int i = 0; i < ps.Length && ok; i++)
                {
                    int k = Enumerable.Range(0, args.Length).FirstOrDefault(j => !used.Contains(j) && ps[i].ParameterType.IsInstanceOfType(args[j]), -1);
                    if (k >= 0) { used.Add(k); values[i] = args[k]; continue; }
                    values[i] = Resolve(ps[i].ParameterType, ps[i].GetCustomAttribute<InjectAttribute>()?.Name);
                    ok = values[i] != null || ps[i].HasDefaultValue;
                    if (values[i] == null && ps[i].HasDefaultValue) values[i] = ps[i].DefaultValue;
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
