// Replacement for DOTween (DG.Tweening): tweens advance by game time each frame, driven by a
// kept object of their own, and stop when killed or when their target is destroyed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only Linear and OutQuad exist in this stub, while DOTween has many more eases. OutQuad is
    /// the default in both.
    /// </summary>
    public enum Ease { Linear, OutQuad }

    public abstract class Tween
    {
        internal float elapsed, duration;
        internal int loops = 1, loopsDone;
        internal bool killed, paused, complete;
        internal Ease ease = Ease.OutQuad;

        internal abstract bool TargetGone { get; }
        /// <summary>Shows the tween at time t of its loop, having last shown it at t0.</summary>
        internal abstract void Show(float t0, float t);

        /// <summary>Moves time on by dt, loop by loop; false once the tween is over.</summary>
        internal bool Advance(float dt)
        {
            if (killed || TargetGone) return false;
            if (paused) return true;
            while (true)
            {
                float from = elapsed, to = Math.Min(duration, elapsed + dt);
                Show(from, to);
                dt -= to - from;
                elapsed = to;
                if (elapsed < duration) return true;
                if (++loopsDone == loops || killed) { complete = true; return false; }
                elapsed = 0;
                if (dt <= 0 || duration <= 0) return true;
            }
        }

        public void Kill(bool complete = false)
        {
            if (complete && loops > 0) Advance((loops - loopsDone) * duration - elapsed);
            killed = true;
        }
        /// <summary>
        /// Pause and Play return nothing here, whereas DOTween's return the tween so calls can be
        /// chained.
        /// </summary>
        public void Pause() => paused = true;
        public void Play() => paused = false;
        public bool IsPlaying() => !killed && !paused && !complete;
    }

    public sealed class Tweener : Tween
    {
        internal Transform target;
        internal Func<Vector3> get;
        internal Action<Vector3> set;
        internal Vector3 end;
        Vector3? start;

        internal override bool TargetGone => target == null;

        internal override void Show(float t0, float t)
        {
            start ??= get();
            float k = duration <= 0 ? 1 : t / duration;
            if (ease == Ease.OutQuad) k = k * (2 - k);
            set(Vector3.Lerp(start.Value, end, k));
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();

        internal override bool TargetGone => items.Any(i => i.tween != null && i.tween.TargetGone);

        internal override void Show(float t0, float t)
        {
            foreach (var (at, tween, callback) in items.ToList())
            {
                if (killed) return;
                if (tween != null && t >= at && t0 <= at + tween.duration)
                    tween.Show(Math.Max(0, t0 - at), Math.Min(t - at, tween.duration));
                else if (callback != null && at <= t && (at > t0 || at == 0 && t0 == 0)) callback();
            }
        }

        public Sequence Append(Tween t) => Insert(duration, t);
        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.running.Remove(t);
            items.Add((atPosition, t, null));
            duration = Math.Max(duration, atPosition + t.duration);
            return this;
        }
        public Sequence AppendInterval(float interval) { duration += interval; return this; }
        public Sequence AppendCallback(TweenCallback callback) { items.Add((duration, null, callback)); return this; }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        static GameObject driver;

        class Driver : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in running.ToList()) if (!t.Advance(Time.deltaTime)) running.Remove(t);
            }
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (driver == null)
            {
                driver = new GameObject("[DOTween]", typeof(Driver));
                UnityEngine.Object.DontDestroyOnLoad(driver);
            }
            running.Add(tween);
            return tween;
        }

        public static Sequence Sequence() => Add(new Sequence());
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) =>
            DOTween.Add(new Tweener { target = target, get = get, set = set, end = end, duration = duration });

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
            To(t, () => t.position, v => t.position = v, endValue, duration);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration) =>
            To(t, () => t.position, v => t.position = v, new Vector3(endValue, t.position.y, t.position.z), duration).Keep(t, 0);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) =>
            To(t, () => t.position, v => t.position = v, new Vector3(t.position.x, endValue, t.position.z), duration).Keep(t, 1);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            To(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        public static Tweener DOScale(this Transform t, float endValue, float duration) =>
            To(t, () => t.localScale, v => t.localScale = v, new Vector3(endValue, endValue, endValue), duration);

        /// <summary>Kills the tweens on this transform.</summary>
        public static int DOKill(this Transform t, bool complete = false)
        {
            var mine = DOTween.running.OfType<Tweener>().Where(w => w.target == t).ToList();
            mine.ForEach(w => w.Kill(complete));
            return mine.Count;
        }

        /// <summary>A one-axis move: only that axis follows the tween, the others stay where they are.</summary>
        static Tweener Keep(this Tweener w, Transform t, int axis)
        {
            var set = w.set;
            w.set = v =>
            {
                var p = t.position;
                if (axis == 0) p.x = v.x; else p.y = v.y;
                set(p);
            };
            return w;
        }
    }
}
