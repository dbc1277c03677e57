// Stand-in for DOTween (DG.Tweening): the called shortcut tweens, interpolated with DOTween's default OutQuad ease
// over scaled frame time, updated once a frame from Engine.FrameUpdated.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// DOTween also has LoopType.Incremental; this stub lacks it.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public class Tweener
    {
        internal UnityEngine.Object target;
        readonly float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal bool active = true;
        float _elapsed;
        bool _started;
        readonly Action _startup;
        // x = 0 at the start value, 1 at the end value.
        readonly Action<float> _apply;

        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            _startup = startup;
            _apply = apply;
            TweenManager.Add(this);
        }

        static float OutQuad(float f) => 1f - (1f - f) * (1f - f);

        bool TargetGone => !ReferenceEquals(target, null) && target == null;

        internal void Update(float dt)
        {
            if (TargetGone) { active = false; return; }
            if (!_started) { _started = true; _startup(); }
            _elapsed += dt;
            bool done = loops >= 0 && _elapsed >= duration * loops - 1e-5f;
            Goto(done ? duration * Math.Max(loops, 1) : _elapsed);
            if (done) Finish();
        }

        void Goto(float position)
        {
            int loop;
            float frac;
            if (duration <= 0f) { loop = Math.Max(loops, 1) - 1; frac = 1f; }
            else
            {
                loop = (int)(position / duration);
                frac = position / duration - loop;
                if (loop > 0 && frac < 1e-5f && loops >= 0 && loop >= loops) { loop--; frac = 1f; }
            }
            _apply(OutQuad(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - frac : frac));
        }

        void Finish()
        {
            active = false;
            if (onComplete == null) return;
            try { onComplete(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static Tweener Float(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration)
        {
            float start = 0f;
            return new Tweener(target, duration, () => start = get(), x => set(start + (end - start) * x));
        }

        internal static Tweener Vector(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool snapping)
        {
            var start = Vector3.zero;
            return new Tweener(target, duration, () => start = get(), x =>
            {
                var v = start + (end - start) * x;
                set(snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v);
            });
        }
    }

    static class TweenManager
    {
        static readonly List<Tweener> Tweens = new List<Tweener>();

        static TweenManager()
        {
            Engine.FrameUpdated += Update;
            Engine.Resetting += Tweens.Clear;
        }

        internal static void Add(Tweener t) => Tweens.Add(t);

        internal static void Kill(object target)
        {
            foreach (var t in Tweens) if (ReferenceEquals(t.target, target)) t.active = false;
            Tweens.RemoveAll(t => !t.active);
        }

        static void Update()
        {
            foreach (var t in Tweens.ToArray())
                if (t.active) t.Update(Time.deltaTime);
            Tweens.RemoveAll(t => !t.active);
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// Only the int overload of DOTween.To is here; DOTween has overloads for float, Vector3,
        /// Color and more.
        /// </summary>
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int start = 0;
            return new Tweener(null, duration, () => start = getter(),
                x => setter((int)Math.Round(start + (endValue - start) * (double)x)));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweener.Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            Axis(target, () => target.position, v => target.position = v, 1, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tweener.Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            DOScale(target, new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            Tweener.Float(target, () => target.alpha, a => target.alpha = a, endValue, duration);

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            Tweener.Float(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration);

        // Stops the target's tweens where they are; their OnComplete does not fire.
        public static void DOKill(this Component target) => TweenManager.Kill(target);

        // Tweens one axis (0 = x, 1 = y); the other axes keep whatever they are set to meanwhile.
        static Tweener Axis(Transform target, Func<Vector3> get, Action<Vector3> set, int axis, float end, float duration)
        {
            float start = 0f;
            return new Tweener(target, duration, () => start = axis == 0 ? get().x : get().y, x =>
            {
                float value = start + (end - start) * x;
                var v = get();
                if (axis == 0) v.x = value; else v.y = value;
                set(v);
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        // The target that DOKill finds the tween by; the tween stops when the target is destroyed.
        public static Tweener SetTarget(this Tweener t, UnityEngine.Object target)
        {
            t.target = target;
            return t;
        }

        public static Tweener OnComplete(this Tweener t, TweenCallback action)
        {
            t.onComplete = action;
            return t;
        }

        // loops = -1 repeats forever; Yoyo plays every odd loop backwards.
        public static Tweener SetLoops(this Tweener t, int loops, LoopType loopType)
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }
    }
}

// Imported by the game but nothing in them is used.
namespace DG.Tweening.Core.Easing { public static class DOTweenEasingPlaceholder { } }
namespace DG.Tweening.Plugins.Core { public static class DOTweenPluginsCorePlaceholder { } }
namespace DG.Tweening.Plugins.Options { public static class DOTweenPluginsOptionsPlaceholder { } }
