/*
 * Builds in code the objects, UI elements and inspector values that a Unity scene file would hold.
 * Every object comes from Obj, which creates and parents a GameObject. The UI helpers go through
 * Ui to get a sized, positioned RectTransform, then add their Image, Text, Button or Toggle on
 * top. Set writes fields or properties by name through reflection, non-public ones included, and
 * returns the target so calls can be chained.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree.Scenes
{
    /// <summary>
    /// What Unity's scene files hold, made in code: objects, UI pieces and inspector field values.
    /// </summary>
    public static class SceneKit
    {
        public static GameObject Obj(string name, Transform parent = null, params Type[] components)
        {
            var go = new GameObject(name, components);
            // worldPositionStays false keeps the object's local position, rotation and scale as
            // given instead of adjusting them to preserve its world pose; a null parent leaves the
            // object at the scene root.
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public static T Add<T>(string name, Transform parent = null) where T : Component
        {
            return Obj(name, parent).AddComponent<T>();
        }

        /// <summary>A UI object with a RectTransform of the given size at the given local position.</summary>
        public static RectTransform Ui(string name, Transform parent, float width = 100, float height = 100, float x = 0, float y = 0)
        {
            // Listing RectTransform in the GameObject constructor replaces the plain Transform, so
            // this cast holds.
            var rt = (RectTransform)Obj(name, parent, typeof(RectTransform)).transform;
            rt.sizeDelta = new Vector2(width, height);
            rt.anchoredPosition = new Vector2(x, y);
            return rt;
        }

        public static Text Label(string name, Transform parent, string text = "")
        {
            var t = Ui(name, parent).gameObject.AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Button Button(string name, Transform parent, string label = null)
        {
            var rt = Ui(name, parent);
            rt.gameObject.AddComponent<Image>();
            var button = rt.gameObject.AddComponent<Button>();
            if (label != null) Label("Label", rt, label);
            return button;
        }

        public static Toggle Toggle(string name, Transform parent, bool isOn = true)
        {
            var rt = Ui(name, parent);
            rt.gameObject.AddComponent<Image>();
            var toggle = rt.gameObject.AddComponent<Toggle>();
            toggle.isOn = isOn;
            return toggle;
        }

        /// <summary>Sets an inspector field (public, protected or private) or property by name.</summary>
        public static T Set<T>(T target, string member, object value)
        {
            // DeclaredOnly limits each lookup to the members of one type, so the loop climbs the
            // base types to reach a base class's private fields. At each level a field wins over a
            // property, the most derived level is tried first, and a read-only property is passed
            // over so the search goes on upward.
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                var f = t.GetField(member, flags);
                if (f != null) { f.SetValue(target, value); return target; }
                var p = t.GetProperty(member, flags);
                if (p != null && p.CanWrite) { p.SetValue(target, value); return target; }
            }
            throw new MissingMemberException(target.GetType().Name, member);
        }
    }
}
