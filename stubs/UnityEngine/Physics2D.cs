// Stand-in for UnityEngine.Physics2D queries (OverlapCircleAll, CircleCast) computed exactly over the scene's
// active CircleCollider2D/BoxCollider2D, plus LayerMask (Unity's built-in layers and the project's layers 8..12),
// Collider2D, CircleCollider2D, BoxCollider2D and RaycastHit2D (the collider hit and the travel to it). No dynamics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Queries scan every active, enabled collider that Engine.FindAll returns and whose layer bit
    /// is set in the mask, measuring against current transforms. OverlapCircleAll keeps those
    /// within radius of the point. CircleCast keeps the one reached after the least travel, and on
    /// a tie the one found first wins. Only circle and box colliders are ever hit, while Unity
    /// tests every 2D collider shape.
    /// </summary>
    public static class LayerMask
    {
        /// <summary>
        /// Layer names come from this fixed table rather than the project's settings, so
        /// NameToLayer and GetMask know only these entries.
        /// </summary>
        static readonly string[] Names = new string[32];
        static LayerMask()
        {
            Names[0] = "Default"; Names[1] = "TransparentFX"; Names[2] = "Ignore Raycast"; Names[4] = "Water"; Names[5] = "UI";
            Names[8] = "Ball"; Names[9] = "Wall_L"; Names[10] = "Wall_R"; Names[11] = "Wall_B"; Names[12] = "Wall_T";
        }
        public static int NameToLayer(string layerName) => Array.IndexOf(Names, layerName);
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal Vector2 WorldCenter => transform.TransformPoint(offset);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal Vector2 WorldHalf { get { var s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
        internal float WorldAngle => transform.eulerAngles.z * Mathf.Deg2Rad;
    }

    /// <summary>
    /// Holds only the collider and the travel, unlike Unity's, which also reports point, normal and
    /// fraction and converts to bool to test for a hit.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics2D
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        static IEnumerable<Collider2D> Colliders(int mask) =>
            Engine.FindAll<Collider2D>().Where(c => c.isActiveAndEnabled && (mask & (1 << c.gameObject.layer)) != 0);

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => OverlapCircleAll(point, radius, DefaultRaycastLayers);
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).Where(c => Distance(c, point) <= radius).ToArray();

        // Distance from a point to the collider's shape (0 inside).
        static float Distance(Collider2D c, Vector2 p)
        {
            if (c is CircleCollider2D cc) return Math.Max(0f, (p - cc.WorldCenter).magnitude - cc.WorldRadius);
            if (c is BoxCollider2D b)
            {
                var q = ToBox(b, p); var h = b.WorldHalf;
                float dx = Math.Max(Math.Abs(q.x) - h.x, 0f), dy = Math.Max(Math.Abs(q.y) - h.y, 0f);
                return (float)Math.Sqrt(dx * dx + dy * dy);
            }
            return float.PositiveInfinity;
        }

        static Vector2 Rotate(Vector2 v, float a) { float c = (float)Math.Cos(a), s = (float)Math.Sin(a); return new Vector2(v.x * c - v.y * s, v.x * s + v.y * c); }
        static Vector2 ToBox(BoxCollider2D b, Vector2 p) => Rotate(p - b.WorldCenter, -b.WorldAngle);

        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction) =>
            CircleCast(origin, radius, direction, float.PositiveInfinity, DefaultRaycastLayers);
        public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask)
        {
            var dir = direction.normalized;
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            foreach (var c in Colliders(layerMask))
            {
                if (!Cast(c, origin, radius, dir, out float t)) continue;
                if (t > distance || t >= bestT) continue;
                bestT = t;
                best = new RaycastHit2D { collider = c, distance = t };
            }
            return best;
        }

        // Sweeps a circle of radius r from o along the unit vector d; t is the travel to first contact (0 when touching).
        static bool Cast(Collider2D c, Vector2 o, float r, Vector2 d, out float t)
        {
            t = 0;
            if (c is CircleCollider2D cc)
            {
                var center = cc.WorldCenter;
                float R = cc.WorldRadius + r;
                return (o - center).magnitude <= R || RayCircle(o, d, center, R, out t);
            }
            if (c is BoxCollider2D b)
            {
                if (Distance(b, o) <= r) return true;
                var h = b.WorldHalf;
                var p = ToBox(b, o); var ld = Rotate(d, -b.WorldAngle);
                // The swept shape is the box rounded by r: two slabs plus four corner circles; the earliest entry wins.
                float best = float.PositiveInfinity;
                if (RayBox(p, ld, new Vector2(h.x + r, h.y), out float tb) && tb < best) best = tb;
                if (RayBox(p, ld, new Vector2(h.x, h.y + r), out tb) && tb < best) best = tb;
                for (int sx = -1; sx <= 1; sx += 2)
                    for (int sy = -1; sy <= 1; sy += 2)
                        if (RayCircle(p, ld, new Vector2(sx * h.x, sy * h.y), r, out float tc) && tc < best) best = tc;
                if (float.IsInfinity(best)) return false;
                t = best;
                return true;
            }
            return false;
        }

        // First t >= 0 where the ray from o (outside) along unit d meets the circle.
        static bool RayCircle(Vector2 o, Vector2 d, Vector2 c, float R, out float t)
        {
            t = 0;
            if (R <= 0) return false;
            var m = o - c;
            float b = Vector2.Dot(m, d), cc = m.sqrMagnitude - R * R;
            if (cc > 0 && b > 0) return false;
            float disc = b * b - cc;
            if (disc < 0) return false;
            t = Math.Max(0f, -b - (float)Math.Sqrt(disc));
            return true;
        }

        // Slab test against the axis-aligned box |x| <= h.x, |y| <= h.y from a point outside it.
        static bool RayBox(Vector2 o, Vector2 d, Vector2 h, out float t)
        {
            t = 0;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int axis = 0; axis < 2; axis++)
            {
                float oa = axis == 0 ? o.x : o.y, da = axis == 0 ? d.x : d.y, ha = axis == 0 ? h.x : h.y;
                if (Math.Abs(da) < 1e-9f) { if (Math.Abs(oa) > ha) return false; continue; }
                float t1 = (-ha - oa) / da, t2 = (ha - oa) / da;
                if (t1 > t2) { var tmp = t1; t1 = t2; t2 = tmp; }
                if (t1 > tmin) tmin = t1;
                tmax = Math.Min(tmax, t2);
            }
            if (tmin > tmax || tmax < 0 || float.IsNegativeInfinity(tmin)) return false;
            t = Math.Max(0f, tmin);
            return true;
        }
    }
}
