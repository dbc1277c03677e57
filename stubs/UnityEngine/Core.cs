// Stand-in for UnityEngine's core object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform), coroutines and yield instructions, Time, Debug and Application, plus the
// frame loop (Engine) that the Unity player would run. Headless: simulated time, no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int _nextId = 1;
        readonly int _id = _nextId++;
        string _name = "";
        internal bool _destroyed;

        public virtual string name { get => _name; set => _name = value; }
        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o._destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : (o == null && IsNull(this));
        public override int GetHashCode() => _id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, true);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Cloner.Clone(original, parent, worldPositionStays);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        /// <summary>
        /// Due destroys run at the very end of Step, after end-of-frame coroutines. Unity destroys
        /// after the Update loop but before rendering, so its WaitForEndOfFrame code never sees the
        /// object.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            // A child object marks its root's hierarchy here, whereas Unity accepts only root
            // GameObjects and warns for others.
            if (go != null) go.transform.root.gameObject._sceneName = Engine.DontDestroyScene;
        }
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAll<T>().ToArray();

        internal Object CloneShallow() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        internal string _sceneName;
        /// <summary>
        /// Any int is kept, whereas Unity's layer setter rejects values outside 0 to 31 with an
        /// error.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted, whereas Unity throws when a tag is set or searched for that is
        /// not defined in the project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components != null && components.Contains(typeof(RectTransform));
            _transform = rect ? new RectTransform() : new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            _sceneName = Engine.SceneForNewObjects;
            Engine.Register(this);
            if (components != null)
                foreach (var t in components)
                    if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => !_destroyed && _activeSelf && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (_activeSelf == value || _destroyed) return;
            var before = Engine.ActiveStates(this);
            _activeSelf = value;
            Engine.ApplyActivation(before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform) && !(_transform is RectTransform)) Engine.SwapToRect(this);
                return _transform;
            }
            var c = AddComponentRaw(type);
            if (activeInHierarchy) Engine.Activate(c);
            return c;
        }
        internal Component AddComponentRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = this;
            _components.Add(c);
            if (c is Behaviour b) Engine.Track(b);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => _components.FirstOrDefault(c => !c._destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => _components.Where(c => !c._destroyed && c is T).Cast<T>().ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool inactive, List<T> list)
        {
            if (!inactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.GetComponents<T>());
            foreach (var c in t._children.ToList()) Collect(c, inactive, list);
        }
        /// <summary>
        /// Only the object's own name is compared. Unity also treats a name containing '/' as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.AllGameObjects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.AllGameObjects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        internal GameObject _gameObject;
        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject?._transform;
        /// <summary>
        /// Only the getter is overridden, so setting name on a component writes the component's own
        /// inherited field. Unity renames the GameObject instead.
        /// </summary>
        public override string name => _gameObject?.name;
        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool _awoken, _started, _onEnabled;
        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy)
                {
                    if (value) Engine.Activate(this); else Engine.Deactivate(this);
                }
            }
        }
        public bool isActiveAndEnabled => !_destroyed && _enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(routine, this);
        }
        /// <summary>
        /// A method name that matches nothing is silently ignored when the invoke comes due,
        /// whereas Unity logs an error that the method couldn't be called.
        /// </summary>
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        Vector3 _localPosition, _localScale = Vector3.one, _localEuler;

        public Transform parent => _parent;
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            for (var t = p; t != null; t = t._parent) if (t == this) return;
            Vector3 wp = position, ws = lossyScale; float wz = WorldZ;
            var before = Engine.ActiveStates(gameObject);
            if (_parent != null) _parent._children.Remove(this);
            _parent = p;
            if (p != null) p._children.Add(this);
            else gameObject._sceneName = Engine.SceneForNewObjects;
            if (worldPositionStays)
            {
                position = wp;
                var ps = p == null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
                _localEuler.z = wz - (p == null ? 0 : p.WorldZ);
            }
            Engine.ApplyActivation(before);
        }
        static float Div(float a, float b) => b == 0 ? a : a / b;

        public Vector3 localPosition { get => _localPosition; set => _localPosition = value; }
        public Vector3 localScale { get => _localScale; set => _localScale = value; }
        /// <summary>
        /// Values come back exactly as set. Unity derives them from a quaternion, so it returns
        /// angles normalized to 0 to 360.
        /// </summary>
        public Vector3 localEulerAngles { get => _localEuler; set => _localEuler = value; }
        /// <summary>
        /// Only rotation about z is composed with the parents; x and y stay local. In
        /// TransformPoint and InverseTransformPoint, only z rotation is applied, while Unity uses
        /// the full 3D rotation.
        /// </summary>
        public Vector3 eulerAngles => new Vector3(_localEuler.x, _localEuler.y, WorldZ);
        internal float WorldZ => _localEuler.z + (_parent == null ? 0 : _parent.WorldZ);
        public Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);
        public Vector3 position
        {
            get => _parent == null ? _localPosition : _parent.TransformPoint(_localPosition);
            set => _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Vector3 TransformPoint(Vector3 v)
        {
            var s = Vector3.Scale(lossyScale, v);
            float a = WorldZ * Mathf.Deg2Rad, c = Mathf.Cos(a), n = Mathf.Sin(a);
            return position + new Vector3(s.x * c - s.y * n, s.x * n + s.y * c, s.z);
        }
        public Vector3 InverseTransformPoint(Vector3 w)
        {
            var d = w - position;
            float a = -WorldZ * Mathf.Deg2Rad, c = Mathf.Cos(a), n = Mathf.Sin(a);
            var r = new Vector3(d.x * c - d.y * n, d.x * n + d.y * c, d.z);
            var s = lossyScale;
            return new Vector3(Div(r.x, s.x), Div(r.y, s.y), Div(r.z, s.z));
        }

        public int childCount => _children.Count;
        /// <summary>
        /// An out-of-range index throws ArgumentOutOfRangeException from the list, where Unity
        /// throws UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) => _children[index];
        public Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }
        public Transform Find(string n)
        {
            var parts = n.Split('/');
            var t = this;
            foreach (var p in parts)
            {
                t = t._children.FirstOrDefault(c => c.name == p);
                if (t == null) return null;
            }
            return t;
        }
        /// <summary>
        /// On a root transform this does nothing, whereas Unity reorders the root objects of the
        /// scene.
        /// </summary>
        public void SetSiblingIndex(int i) { var s = _parent?._children; if (s == null) return; s.Remove(this); s.Insert(Mathf.Clamp(i, 0, s.Count), this); }
        public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();

        internal void CopyFrom(Transform o)
        {
            _localPosition = o._localPosition; _localScale = o._localScale; _localEuler = o._localEuler;
            if (this is RectTransform r && o is RectTransform s)
            {
                r.sizeDelta = s.sizeDelta; r.pivot = s.pivot; r.anchorMin = s.anchorMin; r.anchorMax = s.anchorMax;
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition
        {
            // This is the plain local position. Unity measures anchoredPosition from the anchor
            // reference point, so the two differ unless the anchors meet at the parent's pivot.
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
        public Vector2 Size
        {
            get
            {
                var p = parent as RectTransform;
                var ps = p == null ? Vector2.zero : p.Size;
                return new Vector2(sizeDelta.x + (anchorMax.x - anchorMin.x) * ps.x, sizeDelta.y + (anchorMax.y - anchorMin.y) * ps.y);
            }
        }
        public Rect rect { get { var s = Size; return new Rect(-pivot.x * s.x, -pivot.y * s.y, s.x, s.y); } }
    }

    public class YieldInstruction
    {
        internal virtual bool KeepWaiting => false;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal MonoBehaviour Owner;
        internal bool HasOwner;
        internal object Waiting;
        internal float WaitUntilTime;
        internal bool Done;
        internal Coroutine(IEnumerator root, MonoBehaviour owner) { Stack.Push(root); Owner = owner; HasOwner = owner is object; }
        internal override bool KeepWaiting => !Done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static Action<string> Sink = Console.WriteLine;
        public static void Log(object message) => Sink(Text(message));
        public static void LogError(object message) => Sink("Error: " + Text(message));
        /// <summary>
        /// The context is ignored; Unity uses it to link the message to that object in the editor.
        /// </summary>
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception e) => Sink("Exception: " + e);
        /// <summary>
        /// An empty body, whereas Unity pauses the editor here.
        /// </summary>
        public static void Break() { }
        static string Text(object m) => m == null ? "Null" : m.ToString();
    }

    public static class Application
    {
        static string _persistent;
        public static string persistentDataPath
        {
            get
            {
                if (_persistent == null)
                    _persistent = Environment.GetEnvironmentVariable("MATCHTHREE_DATA")
                        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MatchThree");
                Directory.CreateDirectory(_persistent);
                return _persistent;
            }
            // Unity's persistentDataPath is read-only; this setter lets a caller choose the
            // folder.
            set => _persistent = value;
        }
        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Data");
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        /// <summary>
        /// The URL is only logged, while Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // The process keeps running. The flag only stops Engine.Run from stepping further
            // frames, whereas Unity shuts the player down.
            Engine.QuitRequested = true;
        }
    }

    /// <summary>The player loop: simulated frames over every live object. Not Unity API.</summary>
    public static class Engine
    {
        public const string DontDestroyScene = "DontDestroyOnLoad";
        public static float FrameTime = 1f / 30f;
        public static bool QuitRequested;
        public static string SceneForNewObjects;
        public static event Action FrameUpdated;
        public static event Action BeforeInput;
        public static event Action Resetting;

        static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<Behaviour> _behaviours = new List<Behaviour>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> _destroys = new List<(Object, float)>();
        class InvokeEntry { public MonoBehaviour Target; public string Method; public float At; }
        static readonly List<InvokeEntry> _invokes = new List<InvokeEntry>();

        public static IEnumerable<GameObject> AllGameObjects => _objects.Where(o => !o._destroyed).ToList();
        internal static void Register(GameObject go) => _objects.Add(go);
        internal static void Track(Behaviour b) => _behaviours.Add(b);
        internal static IEnumerable<T> FindAll<T>() =>
            _objects.Where(o => !o._destroyed && o.activeInHierarchy).SelectMany(o => o.GetComponents<T>());

        // ---------- activation ----------
        internal static List<(GameObject go, bool active)> ActiveStates(GameObject root)
        {
            var list = new List<(GameObject, bool)>();
            void Walk(Transform t) { list.Add((t.gameObject, t.gameObject.activeInHierarchy)); foreach (var c in t._children) Walk(c); }
            Walk(root.transform);
            return list;
        }
        internal static void ApplyActivation(List<(GameObject go, bool active)> before)
        {
            foreach (var (go, was) in before)
            {
                bool now = go.activeInHierarchy;
                if (now == was) continue;
                foreach (var c in go._components.ToList())
                    if (c is Behaviour b && !b._destroyed)
                    {
                        if (now) Activate(b);
                        else { Deactivate(b); if (b is MonoBehaviour m) StopAll(m); }
                    }
            }
        }
        // While a scene is being built, Awake/OnEnable wait until all of its objects and fields are set, as in a scene load.
        static List<Component> _deferred;
        public static void BeginDeferredActivation() => _deferred = _deferred ?? new List<Component>();
        public static void EndDeferredActivation()
        {
            var list = _deferred;
            _deferred = null;
            if (list != null) foreach (var c in list) if (!c._destroyed) Activate(c);
        }
        internal static void Activate(Component c)
        {
            if (!(c is Behaviour b) || !c.gameObject.activeInHierarchy) return;
            if (_deferred != null) { if (!_deferred.Contains(c)) _deferred.Add(c); return; }
            if (!b._awoken) { b._awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b._onEnabled && !b._destroyed && b.gameObject.activeInHierarchy) { b._onEnabled = true; Send(b, "OnEnable"); }
        }
        internal static void Deactivate(Behaviour b)
        {
            if (!b._onEnabled) return;
            b._onEnabled = false;
            Send(b, "OnDisable");
        }
        internal static void SwapToRect(GameObject go)
        {
            var old = go._transform;
            var r = new RectTransform { _gameObject = go };
            r._parent = old._parent;
            if (old._parent != null) old._parent._children[old._parent._children.IndexOf(old)] = r;
            foreach (var c in old._children) { c._parent = r; r._children.Add(c); }
            r.CopyFrom(old);
            go._components[go._components.IndexOf(old)] = r;
            go._transform = r;
        }

        // ---------- messages ----------
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int args = 0)
        {
            if (_methods.TryGetValue((type, name + args), out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
            _methods[(type, name + args)] = m;
            return m;
        }
        internal static object Send(Object target, string message, params object[] args)
        {
            var m = FindMethod(target.GetType(), message, args.Length);
            if (m == null) return null;
            try
            {
                var r = m.Invoke(target, args);
                // Any message method that returns an IEnumerator is started as a coroutine,
                // including Awake or Update. Unity only lets Start and some event messages run as
                // coroutines.
                if (r is IEnumerator e && target is MonoBehaviour mb && mb.gameObject.activeInHierarchy) StartCoroutine(e, mb);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); return null; }
        }
        // The app goes to the background (focus lost, then paused) or comes back (resumed, then focus regained).
        public static void SendApplicationPause(bool paused)
        {
            foreach (var message in paused ? new[] { "OnApplicationFocus", "OnApplicationPause" } : new[] { "OnApplicationPause", "OnApplicationFocus" })
                foreach (var b in _behaviours.ToList())
                    if (b.isActiveAndEnabled) Send(b, message, message == "OnApplicationPause" ? paused : !paused);
        }

        // ---------- coroutines ----------
        public static Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
        internal static Coroutine StartCoroutine(IEnumerator routine, MonoBehaviour owner)
        {
            var co = new Coroutine(routine, owner);
            _coroutines.Add(co);
            Advance(co);
            return co;
        }
        public static void StopCoroutine(Coroutine co) { if (co != null) co.Done = true; }
        internal static void StopAll(MonoBehaviour owner) { foreach (var c in _coroutines) if (ReferenceEquals(c.Owner, owner)) c.Done = true; }

        static bool OwnerGone(Coroutine co) => co.HasOwner && (co.Owner._destroyed || !co.Owner.gameObject.activeInHierarchy);

        // Runs the coroutine until it yields something that waits.
        static void Advance(Coroutine co)
        {
            co.Waiting = null;
            while (!co.Done)
            {
                if (OwnerGone(co)) { co.Done = true; break; }
                var top = co.Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.Done = true; break; }
                if (!more)
                {
                    co.Stack.Pop();
                    if (co.Stack.Count == 0) co.Done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { co.Stack.Push(nested); continue; }
                if (y is WaitForSeconds w) co.WaitUntilTime = Time.time + w.Seconds;
                co.Waiting = y ?? NextFrame;
                break;
            }
        }
        static readonly object NextFrame = new object();
        static readonly object Resumed = new object();

        static void RunCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (var co in _coroutines.ToList())
            {
                if (co.Done) continue;
                if (OwnerGone(co)) { co.Done = true; continue; }
                if (co.Waiting == Resumed || !ready(co)) continue;
                Advance(co);
                if (!co.Done && co.Waiting != null) _resumedThisPass.Add(co);
            }
            _coroutines.RemoveAll(c => c.Done);
        }
        static readonly HashSet<Coroutine> _resumedThisPass = new HashSet<Coroutine>();
        static bool ReadyInUpdate(Coroutine co)
        {
            if (_resumedThisPass.Contains(co)) return false;
            switch (co.Waiting)
            {
                case null: return true;
                case WaitForEndOfFrame _: return false;
                case WaitForSeconds _: return Time.time >= co.WaitUntilTime - 1e-5f;
                case YieldInstruction yi: return !yi.KeepWaiting;
                default: return true;
            }
        }

        // ---------- invoke / destroy ----------
        internal static void AddInvoke(MonoBehaviour t, string m, float delay) =>
            _invokes.Add(new InvokeEntry { Target = t, Method = m, At = Time.time + delay });
        internal static void CancelInvoke(MonoBehaviour t, string m) => _invokes.RemoveAll(i => ReferenceEquals(i.Target, t) && (m == null || i.Method == m));
        internal static void ScheduleDestroy(Object obj, float at) => _destroys.Add((obj, at));
        /// <summary>
        /// Passing a Transform destroys its whole GameObject, whereas Unity refuses to destroy a
        /// Transform component and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform._children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in go._components.ToList()) if (!(c is Transform)) DestroyComponent(c);
                go._destroyed = true;
                if (go.transform._parent != null) go.transform._parent._children.Remove(go.transform);
                go._transform._destroyed = true;
                _objects.Remove(go);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c) { DestroyComponent(c); c.gameObject._components.Remove(c); }
            else obj._destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                if (b._onEnabled) { b._onEnabled = false; Send(b, "OnDisable"); }
                if (b._awoken) Send(b, "OnDestroy");
                _behaviours.Remove(b);
                if (b is MonoBehaviour m) { StopAll(m); CancelInvoke(m, null); }
            }
            c._destroyed = true;
        }

        // ---------- the frame ----------
        public static void Step()
        {
            Time.frameCount++;
            Time.deltaTime = FrameTime;
            Time.time += Time.deltaTime;
            _resumedThisPass.Clear();
            BeforeInput?.Invoke();

            foreach (var b in _behaviours.ToList())
                if (!b._started && b.isActiveAndEnabled && b._awoken) { b._started = true; Send(b, "Start"); }
            // FixedUpdate runs exactly once per Step here, whereas Unity runs it zero or more
            // times per frame on its fixed timestep.
            foreach (var b in _behaviours.ToList())
                if (b._started && b.isActiveAndEnabled) { Send(b, "FixedUpdate"); }
            RunCoroutines(co => co.Waiting is WaitForFixedUpdate);
            foreach (var b in _behaviours.ToList())
                if (b._started && b.isActiveAndEnabled) Send(b, "Update");

            foreach (var inv in _invokes.Where(i => i.At <= Time.time + 1e-5f).ToList())
            {
                _invokes.Remove(inv);
                if (!Object.IsNull(inv.Target)) Send(inv.Target, inv.Method);
            }
            RunCoroutines(ReadyInUpdate);
            FrameUpdated?.Invoke();
            foreach (var b in _behaviours.ToList())
                if (b._started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            RunCoroutines(co => co.Waiting is WaitForEndOfFrame);

            var due = _destroys.Where(d => d.at <= Time.time + 1e-5f).ToList();
            foreach (var d in due) { _destroys.Remove(d); DestroyNow(d.obj); }
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        public static void Reset()
        {
            foreach (var go in _objects.ToList()) if (go.transform._parent == null) DestroyNow(go);
            _objects.Clear(); _behaviours.Clear(); _coroutines.Clear(); _destroys.Clear(); _invokes.Clear();
            Time.time = 0; Time.frameCount = 0;
            Random.Reset();
            QuitRequested = false;
            SceneForNewObjects = null;
            Resetting?.Invoke();
        }
    }

    /// <summary>Instantiate: copies a GameObject hierarchy, its serialized fields, and points references inside it at the copies.</summary>
    static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            // Objects that are neither GameObjects nor components get a memberwise copy, so
            // arrays, lists and other references are shared with the original. Unity deep-copies
            // their serialized data instead.
            if (srcRoot == null) { var copy = original.CloneShallow(); return copy; }

            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component src, Component dst)>();
            var saved = Engine.SceneForNewObjects;
            var root = Build(srcRoot.transform, map, pairs);
            root.name = srcRoot.name + "(Clone)";
            foreach (var (src, dst) in pairs) CopyFields(src, dst, map);

            var before = Engine.ActiveStates(root);
            for (int i = 0; i < before.Count; i++) before[i] = (before[i].go, false);
            root._activeSelf = false;
            if (parent != null)
            {
                Engine.SceneForNewObjects = parent.root.gameObject._sceneName;
                root.transform.SetParent(parent, false);
            }
            Engine.SceneForNewObjects = saved;
            if (parent == null || worldStays) root.transform.position = srcRoot.transform.position;
            root._activeSelf = srcRoot._activeSelf;
            Engine.ApplyActivation(before);
            return original is GameObject ? root : map[original];
        }

        static GameObject Build(Transform src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var sgo = src.gameObject;
            var go = new GameObject(sgo.name, src is RectTransform ? new[] { typeof(RectTransform) } : null);
            go._activeSelf = false;
            go.layer = sgo.layer; go.tag = sgo.tag;
            map[sgo] = go; map[src] = go.transform;
            go.transform.CopyFrom(src);
            foreach (var c in sgo._components)
            {
                if (c is Transform || c._destroyed) continue;
                var d = go.AddComponentRaw(c.GetType());
                if (c is Behaviour cb && d is Behaviour db) db.enabled = cb.enabled;
                map[c] = d; pairs.Add((c, d));
            }
            foreach (var child in src._children)
            {
                var cgo = Build(child, map, pairs);
                cgo.transform._parent = go.transform;
                go.transform._children.Add(cgo.transform);
                cgo._activeSelf = child.gameObject._activeSelf;
            }
            go._activeSelf = sgo._activeSelf;
            return go;
        }

        static readonly Assembly Core = typeof(Object).Assembly;
        static bool IsCoreType(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour);

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && !IsCoreType(t); t = t.BaseType)
            {
                bool stub = t.Assembly == Core;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!stub && !f.IsPublic && !f.GetCustomAttributes().Any(a => a.GetType().Name == "SerializeField")) continue;
                    var v = f.GetValue(src);
                    if (TryCopy(v, map, out var nv)) f.SetValue(dst, nv);
                }
            }
        }

        static bool TryCopy(object v, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            if (v == null) return true;
            var t = v.GetType();
            if (v is Object o) { result = map.TryGetValue(o, out var m) ? m : o; return true; }
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return true;
            // Delegates are copied and rebound to cloned targets, though Unity's serializer does
            // not copy delegate fields at all.
            if (v is Delegate d) { result = RemapDelegate(d, map); return true; }
            if (t.IsArray)
            {
                var a = (Array)v; var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { TryCopy(a.GetValue(i), map, out var e); na.SetValue(e, i); }
                result = na; return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)v; var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in l) { TryCopy(e, map, out var ne); nl.Add(ne); }
                result = nl; return true;
            }
            // Every field of a [Serializable] class is copied here, private and readonly ones too.
            // Unity copies only public fields and fields marked SerializeField.
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(v is IDictionary))
            {
                var copy = Activator.CreateInstance(t, true);
                for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (TryCopy(f.GetValue(v), map, out var fv)) f.SetValue(copy, fv);
                result = copy; return true;
            }
            return false;
        }

        static Delegate RemapDelegate(Delegate d, Dictionary<Object, Object> map)
        {
            Delegate result = null;
            foreach (var part in d.GetInvocationList())
            {
                var p = part;
                if (part.Target is Object o && map.TryGetValue(o, out var m))
                    p = Delegate.CreateDelegate(part.GetType(), m, part.Method);
                result = Delegate.Combine(result, p);
            }
            return result;
        }
    }
}
