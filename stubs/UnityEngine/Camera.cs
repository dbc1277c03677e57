// Stand-in for UnityEngine.Camera (orthographic screen/world mapping around the camera's position, no rotation)
// and UnityEngine.Screen (a fixed simulated resolution, 720x1280).
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                var all = Engine.FindAll<Camera>().Where(c => c.isActiveAndEnabled).ToList();
                // With no active camera tagged MainCamera, this falls back to the first active
                // camera, where Unity returns null.
                return all.FirstOrDefault(c => c.gameObject.CompareTag("MainCamera")) ?? all.FirstOrDefault();
            }
        }

        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight;

        /// <summary>
        /// The mapping is orthographic even when orthographic is false, unlike Unity's perspective
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3(c.x + (p.x / pixelWidth - 0.5f) * w, c.y + (p.y / pixelHeight - 0.5f) * h, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3(((p.x - c.x) / w + 0.5f) * pixelWidth, ((p.y - c.y) / h + 0.5f) * pixelHeight, p.z - c.z);
        }
    }

    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
    }
}
