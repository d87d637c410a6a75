// Replacement for DOTween (DG.Tweening): a tween moves its value over game time, driven by a hidden runner
// object's Update, and calls OnComplete at its end. Its own tweens ease linearly; DOVirtual.EasedValue evaluates
// an ease for the game's TweenBase. Not DOTween's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, OutBack, InBack, OutBounce }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum LoopType { Restart, Yoyo, Incremental }
    public delegate void TweenCallback();

    public class Tween
    {
        internal float Duration, Elapsed;
        internal Action<float> Apply;
        internal TweenCallback Completed;
        public bool IsActive { get; internal set; } = true;

        internal void Step(float delta)
        {
            Elapsed += delta;
            float t = Duration <= 0 ? 1 : Mathf.Clamp01(Elapsed / Duration);
            Apply?.Invoke(t);
            if (t >= 1)
            {
                IsActive = false;
                Completed?.Invoke();
            }
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        sealed class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in Tweens.ToArray())
                {
                    if (t.IsActive) t.Step(Time.deltaTime);
                    if (!t.IsActive) Tweens.Remove(t);
                }
            }
        }

        static readonly List<Tween> Tweens = new List<Tween>();
        static Runner s_Runner;

        internal static T Add<T>(T tween) where T : Tween
        {
            if (s_Runner == null) s_Runner = new GameObject("[DOTween]").AddComponent<Runner>();
            Tweens.Add(tween);
            return tween;
        }
    }

    public static class DOVirtual
    {
        // 按缓动类型把 0..1 的进度换成 from..to 之间的值
        public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType)
        {
            double t = lifetimePercentage, s = 1.70158, half = Math.PI / 2;
            switch (easeType)
            {
                case Ease.InSine: t = 1 - Math.Cos(t * half); break;
                case Ease.OutSine: t = Math.Sin(t * half); break;
                case Ease.InOutSine: t = (1 - Math.Cos(t * Math.PI)) / 2; break;
                case Ease.InQuad: t = t * t; break;
                case Ease.OutQuad: t = 1 - (1 - t) * (1 - t); break;
                case Ease.InOutQuad: t = t < 0.5 ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t); break;
                case Ease.InCubic: t = t * t * t; break;
                case Ease.OutCubic: t = 1 - Math.Pow(1 - t, 3); break;
                case Ease.InOutCubic: t = t < 0.5 ? 4 * t * t * t : 1 - 4 * Math.Pow(1 - t, 3); break;
                case Ease.InBack: t = t * t * ((s + 1) * t - s); break;
                case Ease.OutBack: t -= 1; t = t * t * ((s + 1) * t + s) + 1; break;
                case Ease.OutBounce:
                    // 四段抛物线，每段落地后弹起得更低
                    const double n = 7.5625, d = 2.75;
                    if (t < 1 / d) t = n * t * t;
                    else if (t < 2 / d) { t -= 1.5 / d; t = n * t * t + 0.75; }
                    else if (t < 2.5 / d) { t -= 2.25 / d; t = n * t * t + 0.9375; }
                    else { t -= 2.625 / d; t = n * t * t + 0.984375; }
                    break;
            }
            return from + (to - from) * (float)t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.Completed = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener Make(Transform target, float duration, Action<float> apply)
        {
            return DOTween.Add(new Tweener { Duration = duration, Apply = t => { if (target != null) apply(t); } });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var from = target.localScale;
            return Make(target, duration, t => target.localScale = Vector3.Lerp(from, endValue, t));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var from = target.eulerAngles;
            return Make(target, duration, t => target.eulerAngles = Vector3.Lerp(from, endValue, t));
        }

        // 沿路径的各点依次移动
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
        {
            var from = target.localPosition;
            return Make(target, duration, t =>
            {
                if (path.Length == 0) return;
                float pos = t * path.Length;
                int i = Mathf.Min(Mathf.FloorToInt(pos), path.Length - 1);
                var start = i == 0 ? from : path[i - 1];
                target.localPosition = Vector3.Lerp(start, path[i], pos - i);
            });
        }
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener { }
}
