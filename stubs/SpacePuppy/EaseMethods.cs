// Stand-in for SpacePuppy's tween ease helpers (com.spacepuppy.Tween): the one Penner ease the game asks for, QuadEaseOut.
using System;

namespace com.spacepuppy.Tween
{
    // c: elapsed time, s: start value, e: change in value, d: duration.
    public delegate float Ease(float c, float s, float e, float d);

    public enum EaseStyle { QuadEaseOut }

    public static class EaseMethods
    {
        public static Ease GetEase(EaseStyle style) => (c, s, e, d) => { c /= d; return -e * c * (c - 2f) + s; };

        // Eased value between from and to at t, which is clamped to 0..1.
        public static float EasedLerp(Ease ease, float from, float to, float t) =>
            ease(Math.Clamp(t, 0f, 1f), from, to - from, 1f);
    }
}
