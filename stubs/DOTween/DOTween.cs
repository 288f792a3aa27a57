// Stand-in for DOTween: linear tweens and sequences, run each frame from Engine.LateTick on scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        static Tween() { Engine.LateTick += Tick; }

        internal object target;
        internal float duration, delay, elapsed;
        internal bool killed, started;
        internal Action begin;
        internal Action<float> apply;
        TweenCallback onComplete;

        internal Tween(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            running.Add(this);
        }

        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal virtual bool Dead => killed || target is UnityEngine.Object o && !o;

        // Plays at `time` seconds after the tween began; true once finished.
        internal virtual bool Run(float time)
        {
            if (time < delay) return false;
            if (!started) { started = true; begin?.Invoke(); }
            float k = duration > 0 ? Mathf.Min(1, (time - delay) / duration) : 1;
            apply?.Invoke(k);
            return k >= 1;
        }

        static void Tick()
        {
            foreach (var t in running.ToArray())
            {
                if (!running.Contains(t)) continue;
                bool done = t.Dead || t.Run(t.elapsed += Time.deltaTime);
                if (!done) continue;
                running.Remove(t);
                if (!t.Dead) t.onComplete?.Invoke();
            }
        }

        internal static void Nest(Tween t) { running.Remove(t); }
        internal static void Kill(object target) { foreach (var t in running) if (t.target == target) t.killed = true; }
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback call)> items = new List<(float, Tween, TweenCallback)>();
        float end, lastAt;

        internal Sequence() : base(null, 0) { }

        public Sequence AppendCallback(TweenCallback call) { Add(end, null, call); return this; }
        public Sequence Join(Tween tween) { Nest(tween); Add(lastAt, tween, null); return this; }
        public new Sequence OnComplete(TweenCallback action) { base.OnComplete(action); return this; }

        void Add(float at, Tween tween, TweenCallback call)
        {
            items.Add((at, tween, call));
            lastAt = at;
            end = Mathf.Max(end, at + (tween == null ? 0 : tween.delay + tween.duration));
        }

        internal override bool Dead => killed || items.Exists(i => i.tween != null && i.tween.Dead);

        internal override bool Run(float time)
        {
            for (int i = 0; i < items.Count; i++)
            {
                var it = items[i];
                if (time < it.at || it.at < 0) continue;
                bool done = it.tween == null || it.tween.Run(time - it.at);
                if (it.call != null) it.call();
                if (done) items[i] = (-1, it.tween, null);
            }
            return items.TrueForAll(i => i.at < 0);
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }

    public static class ShortcutExtensions
    {
        static Tween To(object target, float duration, Func<float> get, Action<float> set, float to)
        {
            float from = 0;
            // Progress here is always linear, while DOTween eases with OutQuad by default.
            return new Tween(target, duration) { begin = () => from = get(), apply = k => set(from + (to - from) * k) };
        }

        static Tween To(Transform target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 to)
        {
            Vector3 from = default;
            return new Tween(target, duration) { begin = () => from = get(), apply = k => set(from + (to - from) * k) };
        }

        public static Tween DOLocalMove(this Transform t, Vector3 to, float duration) =>
            To(t, duration, () => t.localPosition, v => t.localPosition = v, to);

        public static Tween DOLocalMoveX(this Transform t, float to, float duration) =>
            To(t, duration, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), to);

        public static Tween DOLocalMoveY(this Transform t, float to, float duration) =>
            To(t, duration, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), to);

        public static Tween DOScale(this Transform t, Vector3 to, float duration) =>
            To(t, duration, () => t.localScale, v => t.localScale = v, to);

        public static Tween DOFade(this Text text, float to, float duration) =>
            To(text, duration, () => text.color.a, a => { var c = text.color; c.a = a; text.color = c; }, to);

        public static void DOKill(this Component target) => Tween.Kill(target);
    }
}
