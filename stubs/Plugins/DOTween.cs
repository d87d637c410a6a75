// Replacement for DOTween (DG.Tweening): a tween moves its value over game time, driven by a hidden runner
// object's Update, and calls OnComplete at its end. Its own tweens ease linearly; DOVirtual.EasedValue evaluates
// the eases the game's TweenBase uses (Linear, OutSine). Not DOTween's code.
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
        // 按缓动类型把 0..1 的进度换成 from..to 之间的值：游戏的 TweenBase 只用 Linear 和 OutSine
        public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType)
        {
            var t = easeType == Ease.OutSine ? (float)Math.Sin(lifetimePercentage * Math.PI / 2) : lifetimePercentage;
            return from + (to - from) * t;
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored here, so every tween runs linearly, whereas DOTween applies it.
        /// </summary>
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

        /// <summary>
        /// The mode is ignored and Euler angles are lerped per axis, so going from 350 to 10 turns
        /// 340 degrees, not the shortest 20 that DOTween takes in Fast mode.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var from = target.eulerAngles;
            return Make(target, duration, t => target.eulerAngles = Vector3.Lerp(from, endValue, t));
        }

        // 沿路径的各点依次移动
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
        {
            // pathType and pathMode are ignored: segments stay straight, each getting an equal
            // share of the time, unlike DOTween's curved CatmullRom paths.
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
