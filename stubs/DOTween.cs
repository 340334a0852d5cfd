// Stand-in for DOTween (DG.Tweening): tweens that move a value from where it starts to the end
// over the duration in scaled time, a step each frame; each lands on the end value, counts one
// completed loop, calls OnComplete and is killed, as DOTween does by default.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        public bool active = true;
        public bool playedOnce;
        public float position;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        int completedLoops;
        internal TweenCallback onComplete;

        internal Tween(float duration, Func<Action<float>> begin)
        {
            this.duration = duration;
            this.begin = begin;
            running.Add(this);
        }

        public bool IsComplete() => completedLoops > 0;
        public int CompletedLoops() => completedLoops;

        internal static void StepAll(float dt)
        {
            foreach (Tween t in running.ToList()) t.Step(dt);
        }

        void Step(float dt)
        {
            if (!playedOnce)
            {
                playedOnce = true;
                apply = begin();
            }
            position = Math.Min(position + dt, duration);
            // Progress is linear in this stub, with position / duration applied as it is; DOTween
            // eases by default with OutQuad, so values partway through differ, while the start and
            // end values match.
            apply(duration > 0 ? position / duration : 1);
            if (position < duration) return;
            completedLoops = 1;
            World.Guard(() => onComplete?.Invoke());
            active = false;
            running.Remove(this);
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Func<Action<float>> begin) : base(duration, begin) { }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            new Tweener(duration, () =>
            {
                float start = target.alpha;
                return p => target.alpha = p >= 1 ? endValue : start + (endValue - start) * p;
            });

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            new Tweener(duration, () =>
            {
                Vector2 start = target.sizeDelta;
                return p =>
                {
                    Vector2 v = p >= 1 ? endValue : start + (endValue - start) * p;
                    target.sizeDelta = snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v;
                };
            });
    }
}
