// Stand-in for the rendered screen: a text listing of the active objects in hierarchy order (own API, not Unity's).
// One line per object, indented by depth: name, then texts, button/toggle/slider marks, image fills, canvas group
// alpha, and sprite renderers' sprite, colour and world position. Objects named "_..." are left out with their children.
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ScreenListing
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static string Build()
        {
            var sb = new StringBuilder();
            foreach (var root in Engine.AllGameObjects.Where(g => g.transform.parent == null)) Append(sb, root.transform, 0);
            return sb.ToString();
        }

        static void Append(StringBuilder sb, Transform t, int depth)
        {
            var go = t.gameObject;
            if (!go.activeSelf || go.name.StartsWith("_")) return;
            sb.Append(' ', depth * 2).Append(go.name);
            foreach (var c in go.GetComponents<Component>())
            {
                string note = Describe(c);
                if (!string.IsNullOrEmpty(note)) sb.Append(' ').Append(note);
            }
            sb.Append('\n');
            for (int i = 0; i < t.childCount; i++) Append(sb, t.GetChild(i), depth + 1);
        }

        static string Describe(Component c)
        {
            if (c is Behaviour b && !b.isActiveAndEnabled) return null;
            switch (c)
            {
                case Text text: return Quote(text.text);
                case Button button: return "[button]" + Disabled(button);
                case Toggle toggle: return (toggle.isOn ? "[toggle on]" : "[toggle off]") + Disabled(toggle);
                case Slider slider: return "[slider " + F(slider.value) + "]";
                case Image image: return image.fillAmount < 1f ? "fill=" + F(image.fillAmount) : null;
                case CanvasGroup group: return group.alpha < 1f ? "alpha=" + F(group.alpha) : null;
                case SpriteRenderer sr:
                    Color32 col = sr.color;
                    var p = sr.transform.position;
                    return "sprite=" + (sr.sprite != null ? sr.sprite.name : "none")
                        + " color=#" + col.r.ToString("X2") + col.g.ToString("X2") + col.b.ToString("X2") + col.a.ToString("X2")
                        + " at (" + F(p.x) + ", " + F(p.y) + ")";
            }
            // Other stand-in text components (e.g. TextMesh Pro): a public string "text" property.
            if (c.GetType().Assembly == typeof(ScreenListing).Assembly)
            {
                var prop = c.GetType().GetProperty("text", BindingFlags.Public | BindingFlags.Instance);
                if (prop != null && prop.PropertyType == typeof(string) && prop.CanRead) return Quote((string)prop.GetValue(c));
            }
            return null;
        }

        static string Disabled(Selectable s) => s.IsInteractable() ? "" : " (disabled)";
        static string F(float v) => v.ToString("0.00", Inv);
        static string Quote(string s) => "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\"", "\\\"") + "\"";
    }
}
