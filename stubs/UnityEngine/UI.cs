// Stand-in for Unity UI (UnityEngine.UI components as data, UnityEngine.Events UnityEvent/UnityAction,
// UnityEngine.EventSystems EventSystem/pointer click) plus UnityEngine.TextAnchor, RectOffset and UIVertex.
// UI raycasts: a Graphic's RectTransform rect is mapped to screen pixels through its root Canvas: "Screen Space -
// Overlay" canvases (the default) use world units == screen pixels, other canvases go through
// Camera.main.WorldToScreenPoint.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Clicks run from EventSystem.Update on the current instance. A mouse-button-0 press stores
    /// the first click handler found up the hierarchy from the top raycast hit. A release over that
    /// same handler sends OnPointerClick: a Button then invokes onClick, and a Toggle flips isOn,
    /// which fires onValueChanged. Raycast hits are ordered with overlay canvases first and then by
    /// later position in a depth-first hierarchy walk. TextAnchor has only UpperLeft here, whereas
    /// Unity's has nine anchors.
    /// </summary>
    public enum TextAnchor { UpperLeft }

    [Serializable]
    public class RectOffset
    {
        public int left { get; set; }
        /// <summary>
        /// Only left and right exist here, while Unity's RectOffset also has top and bottom.
        /// </summary>
        public int right { get; set; }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        // Runtime listeners (AddListener) live in a holder that Instantiate does not copy, as in Unity.
        // Persistent listeners (what a scene file wires in the inspector) are copied, pointed at the copies.
        sealed class RuntimeCalls { public readonly List<Delegate> List = new List<Delegate>(); }
        RuntimeCalls _runtime = new RuntimeCalls();
        List<Delegate> _persistent = new List<Delegate>();

        protected void AddCall(Delegate d) { if (d != null) _runtime.List.Add(d); }
        protected void AddPersistentCall(Delegate d) { if (d != null) _persistent.Add(d); }
        protected List<Delegate> Calls() => _persistent.Concat(_runtime.List).ToList();
        // As in Unity, a listener that throws is logged and the others still run.
        protected void Run(Action call)
        {
            try { call(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddCall(call);
        // Stand-in API for scene builders: a listener that Instantiate copies along with the event.
        public void AddPersistentListener(UnityAction call) => AddPersistentCall(call);
        public void Invoke() { foreach (UnityAction c in Calls()) Run(() => c()); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in Calls()) Run(() => c(arg0)); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    // Always a left-button event: the stand-in input has mouse button 0 only.
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, e) => h.OnPointerClick((PointerEventData)e);

        static List<T> Handlers<T>(GameObject go) =>
            go == null || !go.activeInHierarchy ? new List<T>()
            : go.GetComponents<Component>().Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>().ToList();

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var hs = Handlers<T>(target);
            foreach (var h in hs) functor(h, eventData);
            return hs.Count > 0;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
            return null;
        }
    }

    // Also the input module: a press and a release of mouse button 0 over the same click handler clicks it.
    public class EventSystem : UIBehaviour
    {
        static EventSystem _current;
        GameObject _pressed;

        public static EventSystem current
        {
            get
            {
                if (_current == null || !_current.isActiveAndEnabled)
                {
                    _current = Engine.FindAll<EventSystem>().FirstOrDefault(e => e.isActiveAndEnabled);
                    // If no enabled EventSystem exists, this creates one on a new GameObject,
                    // whereas Unity's EventSystem.current gives null.
                    if (_current == null) _current = new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return _current;
            }
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var drawOrder = new Dictionary<GameObject, int>();
            void Walk(Transform t)
            {
                if (!t.gameObject.activeInHierarchy) return;
                drawOrder[t.gameObject] = drawOrder.Count;
                for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i));
            }
            foreach (var root in Engine.AllGameObjects.Where(g => g.transform.parent == null)) Walk(root.transform);

            var hits = new List<(GameObject go, bool overlay, int order)>();
            foreach (var g in Engine.FindAll<Graphic>())
            {
                if (!g.isActiveAndEnabled || !g.raycastTarget || !(g.transform is RectTransform rt) || !BlocksRaycasts(rt)) continue;
                var canvas = RootCanvas(rt);
                if (!Contains(rt, canvas, eventData.position)) continue;
                bool overlay = canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay;
                hits.Add((g.gameObject, overlay, drawOrder.TryGetValue(g.gameObject, out var o) ? o : 0));
            }
            foreach (var h in hits.OrderByDescending(h => h.overlay).ThenByDescending(h => h.order))
                raycastResults.Add(new RaycastResult { gameObject = h.go });
        }

        static bool BlocksRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
                foreach (var cg in t.gameObject.GetComponents<CanvasGroup>())
                    if (cg.enabled && !cg.blocksRaycasts) return false;
            return true;
        }

        static Canvas RootCanvas(Transform t)
        {
            Canvas found = null;
            for (; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<Canvas>();
                if (c != null && c.enabled) found = c;
            }
            return found;
        }

        static bool Contains(RectTransform rt, Canvas canvas, Vector2 p)
        {
            var r = rt.rect;
            if (r.width <= 0 || r.height <= 0) return false;
            Camera cam = canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : Camera.main;
            if (canvas != null && canvas.renderMode != RenderMode.ScreenSpaceOverlay && cam == null) return false;
            var local = new[] { new Vector2(r.xMin, r.yMin), new Vector2(r.xMax, r.yMin), new Vector2(r.xMax, r.yMax), new Vector2(r.xMin, r.yMax) };
            var q = local.Select(v => { var w = rt.TransformPoint(v); return (Vector2)(cam == null ? w : cam.WorldToScreenPoint(w)); }).ToArray();
            int sign = 0;
            for (int i = 0; i < 4; i++)
            {
                Vector2 a = q[i], b = q[(i + 1) % 4];
                float cross = (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
                int s = cross > 0 ? 1 : cross < 0 ? -1 : 0;
                if (s == 0) continue;
                if (sign == 0) sign = s; else if (s != sign) return false;
            }
            return true;
        }

        GameObject ClickHandlerUnderPointer()
        {
            var results = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, results);
            return results.Count == 0 ? null : ExecuteEvents.GetEventHandler<IPointerClickHandler>(results[0].gameObject);
        }

        void Update()
        {
            if (this != current) return;
            if (Input.GetMouseButtonDown(0)) _pressed = ClickHandlerUnderPointer();
            if (Input.GetMouseButtonUp(0))
            {
                var pressed = _pressed;
                _pressed = null;
                if (pressed != null && pressed == ClickHandlerUnderPointer())
                    ExecuteEvents.Execute(pressed, new PointerEventData(this) { position = Input.mousePosition }, ExecuteEvents.pointerClickHandler);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string _text = "";
        public virtual string text { get => _text; set => _text = value ?? ""; }
    }

    public class Image : MaskableGraphic
    {
        float _fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => _fill; set => _fill = Mathf.Clamp01(value); }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>
        /// An unset block is the all-default ColorBlock here, whereas Unity's Selectable starts
        /// with ColorBlock.defaultColorBlock.
        /// </summary>
        public ColorBlock colors { get; set; }

        public virtual bool IsInteractable() => interactable;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool _isOn;

        public bool isOn
        {
            get => _isOn;
            set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        float _value;

        public float value
        {
            get => _value;
            // The value is clamped to 0..1 with no minValue, maxValue or wholeNumbers, whereas
            // Unity clamps to minValue..maxValue, which default to 0 and 1.
            set { value = Mathf.Clamp01(value); if (_value == value) return; _value = value; onValueChanged.Invoke(value); }
        }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
        public TextAnchor childAlignment { get; set; }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft }
        public enum Axis { Horizontal }
        public Corner startCorner { get; set; }
        public Axis startAxis { get; set; }
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public int constraintCount { get; set; } = 2;
    }

    public class VertexHelper
    {
        readonly List<UIVertex> _vertices = new List<UIVertex>();
        readonly List<int> _indices = new List<int>();

        public void Clear() { _vertices.Clear(); _indices.Clear(); }

        // The mesh as a triangle list, three vertices per triangle.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (var i in _indices) stream.Add(_vertices[i]);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = _vertices.Count;
            _vertices.AddRange(verts);
            for (int i = 0; i < verts.Count; i++) _indices.Add(start + i);
        }
    }

    // Overridden by the game's effects; nothing here builds meshes, so it is not called.
    public abstract class BaseMeshEffect : UIBehaviour
    {
        /// <summary>
        /// This is an empty virtual method here, whereas Unity declares ModifyMesh abstract.
        /// </summary>
        public virtual void ModifyMesh(VertexHelper vh) { }
    }

    /// <summary>
    /// This Shadow adds no vertices, whereas Unity's Shadow adds an offset copy of the graphic's
    /// vertices in its effect colour.
    /// </summary>
    public class Shadow : BaseMeshEffect { }
}
