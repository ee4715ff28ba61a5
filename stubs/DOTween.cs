// Stand-in for DOTween and DOTween Pro (DG.Tweening): linear tweens that the stand-in's frame loop steps after Update; easing is kept, not applied.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InBounce, OutBounce, OutBack, InOutCirc }

    public enum RotateMode { Fast }

    public class Tween
    {
        internal Object target;
        internal float duration, delay, elapsed;
        internal bool paused;
        internal Ease ease;
        internal Func<Action<float>> begin;
        Action<float> apply;
        TweenCallback complete;

        public Tween SetEase(Ease e) { ease = e; return this; }
        public Tween SetDelay(float d) { delay = d; return this; }
        public Tween OnComplete(TweenCallback action) { complete = action; return this; }

        // Starts after its delay from the value it finds then; dies with its target.
        internal void Step(float dt)
        {
            if (!target) { DOTween.tweens.Remove(this); return; }
            if (paused) return;
            elapsed += dt;
            if (elapsed < delay) return;
            apply ??= begin();
            float k = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            apply(k);
            if (k < 1) return;
            DOTween.tweens.Remove(this);
            complete?.Invoke();
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        public static void Init() { }
        internal static void Step(float dt) { foreach (var t in tweens.ToArray()) t.Step(dt); }
    }

    public static class ShortcutExtensions
    {
        static Tween To(Object target, float duration, Func<Action<float>> begin)
        {
            var t = new Tween { target = target, duration = duration, begin = begin };
            DOTween.tweens.Add(t);
            return t;
        }
        static float Lerp(float a, float b, float k) => a * (1 - k) + b * k;

        /// <summary>
        /// The snapping argument is ignored in these moves, while DOTween with snapping true rounds
        /// each value to whole numbers.
        /// </summary>
        public static Tween DOLocalMove(this Transform t, Vector3 to, float duration, bool snapping = false) =>
            To(t, duration, () => { var a = t.localPosition; return k => t.localPosition = Vector3.Lerp(a, to, k); });
        public static Tween DOLocalMoveX(this Transform t, float to, float duration, bool snapping = false) =>
            To(t, duration, () => { var a = t.localPosition.x; return k => t.localPosition.x = Lerp(a, to, k); });
        public static Tween DOLocalMoveY(this Transform t, float to, float duration, bool snapping = false) =>
            To(t, duration, () => { var a = t.localPosition.y; return k => t.localPosition.y = Lerp(a, to, k); });
        public static Tween DOMoveY(this Transform t, float to, float duration, bool snapping = false) =>
            To(t, duration, () => { var a = t.position; return k => t.position = new Vector3(a.x, Lerp(a.y, to, k), a.z); });
        public static Tween DOScale(this Transform t, Vector3 to, float duration) =>
            To(t, duration, () => { var a = t.localScale; return k => t.localScale = Vector3.Lerp(a, to, k); });
        public static Tween DOScale(this Transform t, float to, float duration) => t.DOScale(new Vector3(to, to, to), duration);
        /// <summary>
        /// RotateMode.Fast turns the shortest way in DOTween; here the Euler angles are blended
        /// straight, so 350 to 10 degrees sweeps back through 180 instead of turning 20.
        /// </summary>
        public static Tween DORotate(this Transform t, Vector3 to, float duration, RotateMode mode = RotateMode.Fast) =>
            To(t, duration, () => { var a = t.eulerAngles; return k => t.eulerAngles = Vector3.Lerp(a, to, k); });
        public static Tween DOFade(this SpriteRenderer r, float to, float duration) =>
            To(r, duration, () => { var a = r.color.a; return k => r.color.a = Lerp(a, to, k); });
        public static Tween DOFade(this Image i, float to, float duration) =>
            To(i, duration, () => { var a = i.color.a; return k => i.color.a = Lerp(a, to, k); });

        public static int DOPause(this Component target)
        {
            int n = 0;
            foreach (var t in DOTween.tweens)
                if (ReferenceEquals(t.target, target) && !t.paused) { t.paused = true; n++; }
            return n;
        }

        /// <summary>
        /// DOKill here takes no complete flag and never runs tweens to their end, unlike DOTween's
        /// DOKill(true).
        /// </summary>
        public static int DOKill(this Component target) => DOTween.tweens.RemoveAll(t => ReferenceEquals(t.target, target));
    }

    // DOTween Pro's animation component: DOPlay marks it as playing.
    public class DOTweenAnimation : MonoBehaviour
    {
        public bool isPlaying;
        public void DOPlay() => isPlaying = true;
    }
}
