// Stand-in for UnityEngine's rendering, asset and media types, kept as data (no renderer, no GPU, no audio):
// Sprite, Texture/Texture2D (LoadImage reads PNG/JPEG sizes), TextAsset, Renderer, SpriteRenderer, LineRenderer,
// Material, Shader, ParticleSystem, Animator, AudioSource, Canvas, CanvasGroup, WWW (local files only),
// Resources and Gizmos.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        // Takes the size of an encoded PNG or JPEG image; false (texture unchanged) when the data is neither.
        public bool LoadImage(byte[] data)
        {
            if (data == null) return false;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = BigEndian(data, 16, 4); height = BigEndian(data, 20, 4);
                return true;
            }
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                for (int i = 2; i + 9 < data.Length;)
                {
                    if (data[i] != 0xFF) { i++; continue; }
                    byte m = data[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        height = BigEndian(data, i + 5, 2); width = BigEndian(data, i + 7, 2);
                        return true;
                    }
                    i += 2 + BigEndian(data, i + 2, 2);
                }
            }
            return false;
        }
        static int BigEndian(byte[] d, int at, int n) { int v = 0; for (int i = 0; i < n; i++) v = (v << 8) | d[at + i]; return v; }

        // There is no frame buffer or GPU copy in the headless stand-in: these keep the texture as it is.
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    // A sprite keeps only its name (the texture's), which the screen listing shows.
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { name = texture != null ? texture.name : "" };
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        public byte[] bytes { get; }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = shader != null ? shader.name : ""; }
    }

    public class Renderer : Component
    {
        static readonly List<string> SortingLayers = new List<string> { "Default" };
        string _layerName = "Default";
        public Material material { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName
        {
            get => _layerName;
            set { _layerName = value ?? "Default"; if (!SortingLayers.Contains(_layerName)) SortingLayers.Add(_layerName); }
        }
        public int sortingLayerID
        {
            get => SortingLayers.IndexOf(_layerName);
            set => _layerName = value >= 0 && value < SortingLayers.Count ? SortingLayers[value] : "Default";
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] _positions = new Vector3[0];
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool useWorldSpace { get; set; } = true;
        public int positionCount
        {
            get => _positions.Length;
            set => Array.Resize(ref _positions, Math.Max(0, value));
        }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= _positions.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            _positions[index] = position;
        }
    }

    public class ParticleSystem : Component
    {
        float _duration = 5f;
        MinMaxGradient _startColor;

        public MainModule main => new MainModule(this);
        public void Play() { }

        public struct MainModule
        {
            readonly ParticleSystem _ps;
            internal MainModule(ParticleSystem ps) { _ps = ps; }
            public float duration { get => _ps._duration; set => _ps._duration = value; }
            public MinMaxGradient startColor { get => _ps._startColor; set => _ps._startColor = value; }
        }

        public struct MinMaxGradient
        {
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient();
        }
    }

    // No animation is played: parameters are accepted and dropped.
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    public class AudioSource : Behaviour { }

    public enum RenderMode { ScreenSpaceOverlay = 0, WorldSpace = 2 }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool blocksRaycasts { get; set; } = true;
    }

    // Reads local files at once ("file://path", and Android's "jar:file://...!/assets/NAME" from streamingAssetsPath);
    // there is no network, so other addresses (and missing files) give no bytes and an error.
    public class WWW : IDisposable
    {
        public WWW(string url)
        {
            string path = null;
            int jar = url.IndexOf("!/assets/", StringComparison.Ordinal);
            if (url.StartsWith("jar:", StringComparison.Ordinal) && jar >= 0)
                path = Path.Combine(Application.streamingAssetsPath, url.Substring(jar + "!/assets/".Length));
            else if (url.StartsWith("file://", StringComparison.Ordinal)) path = new Uri(url).LocalPath;
            bool found = path != null && File.Exists(path);
            bytes = found ? File.ReadAllBytes(path) : new byte[0];
            if (!found) error = "Cannot read " + url;
        }
        public bool isDone => true;
        public byte[] bytes { get; }
        public string error { get; }
        public void Dispose() { }
    }

    public static class Resources
    {
        // Every live object of the type, inactive ones included.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var go in Engine.AllGameObjects)
            {
                if (go is T g) list.Add(g);
                list.AddRange(go.GetComponents<T>());
            }
            return list.ToArray();
        }
    }

    // Editor scene-view drawing; there is no scene view in the headless player.
    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
