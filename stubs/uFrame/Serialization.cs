// Stand-in for uFrame's serialization (uFrame.Serialization): ISerializerStream and a JSON stream that really writes and reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;

namespace uFrame.Serialization
{
    public interface ISerializerStream
    {
        bool DeepSerialize { get; }
        void SerializeBool(string name, bool value);
        bool DeserializeBool(string name);
        void SerializeInt(string name, int value);
        int DeserializeInt(string name);
        void SerializeFloat(string name, float value);
        float DeserializeFloat(string name);
        void SerializeObject(string name, object value);
        T DeserializeObject<T>(string name);
        void SerializeArray<T>(string name, IEnumerable<T> items);
        IEnumerable<T> DeserializeObjectArray<T>(string name);
    }

    // Save() gives the JSON text of everything serialized at the top level; new JsonStream(text) reads it back.
    // Objects are written with "$type"; view models also with "$id" (their Identifier, or a stream-local number),
    // and one met again is written as {"$ref": id} and read back as the same instance. View models go through
    // their Write/Read; the instance read into is the one registered in the kernel container under its
    // Identifier, else a new one made through its controller (so it is initialized and managed).
    // Other objects are written as public fields/properties with System.Text.Json.
    public class JsonStream : ISerializerStream
    {
        static readonly JsonSerializerOptions Plain = new JsonSerializerOptions { IncludeFields = true, ReferenceHandler = ReferenceHandler.IgnoreCycles };

        readonly JsonObject _root;
        readonly Stack<JsonObject> _stack = new Stack<JsonObject>();
        readonly Dictionary<object, string> _written = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<string, object> _read = new Dictionary<string, object>();
        int _next;

        public JsonStream(string json = null)
        {
            _root = string.IsNullOrEmpty(json) ? new JsonObject() : (JsonNode.Parse(json) as JsonObject ?? new JsonObject());
            _stack.Push(_root);
        }

        public bool DeepSerialize => true;

        JsonObject Current => _stack.Peek();

        public string Save() => _root.ToJsonString();

        public void SerializeBool(string name, bool value) => Current[name] = value;
        public bool DeserializeBool(string name) => Current[name] is JsonValue v && v.TryGetValue(out bool b) && b;
        public void SerializeInt(string name, int value) => Current[name] = value;
        public int DeserializeInt(string name) => (int)Number(Current[name]);
        public void SerializeFloat(string name, float value) => Current[name] = value;
        public float DeserializeFloat(string name) => (float)Number(Current[name]);

        static double Number(JsonNode node)
        {
            if (!(node is JsonValue v)) return 0;
            if (v.TryGetValue(out double d)) return d;
            if (v.TryGetValue(out float f)) return f;
            if (v.TryGetValue(out int i)) return i;
            if (v.TryGetValue(out long l)) return l;
            return 0;
        }

        public void SerializeObject(string name, object value) => Current[name] = Write(value);
        public T DeserializeObject<T>(string name) => Current[name] == null ? default : (T)Read(Current[name], typeof(T));

        public void SerializeArray<T>(string name, IEnumerable<T> items)
        {
            if (items == null) { Current[name] = null; return; }
            var array = new JsonArray();
            foreach (var item in items.ToList()) array.Add(Write(item));
            Current[name] = array;
        }

        public IEnumerable<T> DeserializeObjectArray<T>(string name)
        {
            var list = new List<T>();
            if (Current[name] is JsonArray array)
                foreach (var node in array) list.Add(node == null ? default : (T)Read(node, typeof(T)));
            return list;
        }

        static string TypeName(Type t) => t.FullName + ", " + t.Assembly.GetName().Name;

        JsonNode Write(object value)
        {
            if (value == null) return null;
            if (value is string || value.GetType().IsPrimitive || value is Enum) return JsonSerializer.SerializeToNode(value, value.GetType(), Plain);
            if (_written.TryGetValue(value, out var refId)) return new JsonObject { ["$ref"] = refId };
            if (value is ViewModel s)
            {
                var id = string.IsNullOrEmpty(s.Identifier) || _written.ContainsValue(s.Identifier) ? "#" + (++_next) : s.Identifier;
                _written[value] = id;
                var obj = new JsonObject { ["$type"] = TypeName(value.GetType()), ["$id"] = id, ["Identifier"] = s.Identifier };
                _stack.Push(obj);
                try { s.Write(this); } finally { _stack.Pop(); }
                return obj;
            }
            var node = JsonSerializer.SerializeToNode(value, value.GetType(), Plain);
            if (node is JsonObject plain) plain["$type"] = TypeName(value.GetType());
            return node;
        }

        object Read(JsonNode node, Type declared)
        {
            if (node is JsonValue) return node.Deserialize(declared, Plain);
            if (node is JsonObject o && o["$ref"] is JsonValue r) return _read.TryGetValue(r.GetValue<string>(), out var known) ? known : null;
            var type = declared;
            if (node is JsonObject withType && withType["$type"] is JsonValue tn) type = Type.GetType(tn.GetValue<string>()) ?? declared;
            if (!typeof(ViewModel).IsAssignableFrom(type))
            {
                if (node is JsonObject copy) { copy = (JsonObject)copy.DeepClone(); copy.Remove("$type"); return copy.Deserialize(type, Plain); }
                return node.Deserialize(type, Plain);
            }
            var jo = (JsonObject)node;
            var identifier = jo["Identifier"] is JsonValue iv ? iv.GetValue<string>() : null;
            var target = identifier == null ? null : uFrameKernel.Container.Resolve(type, identifier) as ViewModel;
            if (target == null)
            {
                target = MVVMKernelExtensions.CreateViewModel(uFrameKernel.Container, type, identifier);
                if (identifier != null) target.Identifier = identifier;
            }
            if (jo["$id"] is JsonValue idv) _read[idv.GetValue<string>()] = target;
            _stack.Push(jo);
            try { target.Read(this); } finally { _stack.Pop(); }
            return target;
        }
    }
}
