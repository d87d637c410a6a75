/*
 * Runs tweens of position, scale or alpha frame by frame, using DOTween only for its easing
 * curves. Each TweenBase counts elapsed game time in Update and turns it into a round number and a
 * progress value within that round. It applies the Yoyo and reverse flips and the easing, then
 * writes From + (To − From)·t to the chosen property or to a setter. DoValueActing builds a
 * throwaway object that animates one float and destroys itself through OnStop. TweenGroup starts,
 * stops or times all tweens beneath it together.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 动效改变的属性
    /// </summary>
    public enum ActingType
    {
        RectPosition,
        Scale,
        Alpha,
    }

    /// <summary>
    /// 动效组的类型
    /// </summary>
    public enum UIActorGroupType
    {
        Default,
        Count,
    }

    [Serializable]
    public class TweenData
    {
        /// <summary>
        /// The easing curve passed to DOVirtual.EasedValue on every frame.
        /// </summary>
        public Ease DoTweenType = Ease.Linear;
        /// <summary>
        /// Position and scale use only x and y, and alpha or a setter uses only x.
        /// </summary>
        public Vector4 From;
        public Vector4 To;
        /// <summary>
        /// Seconds per round; zero or less makes every Apply use the end of the final round at
        /// once.
        /// </summary>
        public float Time;
        public LoopType LoopType = LoopType.Restart;
        /// <summary>
        /// The number of rounds to play; values below 1 count as 1.
        /// </summary>
        public int TweenCount = 1;
    }

    /// <summary>
    /// 界面动效：按游戏时间把属性从 From 变到 To，重复 TweenCount 次，结束时调用 OnStop
    /// </summary>
    public class TweenBase : MonoBehaviour
    {
        public TweenData TweenData = new TweenData();

        public ActingType ActingType;

        public UnityEvent OnStop = new UnityEvent();

        /// <summary>
        /// -1 means idle; any value of 0 or more is the seconds elapsed since Perform.
        /// </summary>
        private float _elapsed = -1;
        private bool _isReverse;

        public float TotalTime
        {
            // Example: Time 0.5 and TweenCount 3 give 1.5 seconds.
            get { return TweenData.Time * Math.Max(1, TweenData.TweenCount); }
        }

        public bool IsActing
        {
            get { return _elapsed >= 0; }
        }

        public void SetEase(Ease ease)
        {
            TweenData.DoTweenType = ease;
        }

        public void PerformActing()
        {
            Perform(false);
        }

        public void PerformReverseActing()
        {
            Perform(true);
        }

        public void KillActing()
        {
            _elapsed = -1;
            // Replacing the event drops every listener, so a killed tween does not fire its old
            // OnStop, and listeners must be added again before the next run.
            OnStop = new UnityEvent();
        }

        private void Perform(bool isReverse)
        {
            // Existing listeners are kept and also fire at the end of this run.
            OnStop = OnStop ?? new UnityEvent();
            _isReverse = isReverse;
            _elapsed = 0;
            // Applying the start value right away avoids a frame that still shows the old state
            // before Update runs.
            Apply(0);
        }

        private void Update()
        {
            if (_elapsed < 0)
            {
                return;
            }

            // Time.deltaTime follows timeScale, so pausing the game pauses the tween.
            _elapsed += Time.deltaTime;
            if (_elapsed < TotalTime)
            {
                Apply(_elapsed);
                return;
            }

            // The last frame snaps to the exact end instead of overshooting by part of a frame.
            Apply(TotalTime);
            _elapsed = -1;
            // _elapsed is reset before the listeners run, so a listener can start a new run.
            OnStop.Invoke();
        }

        private void Apply(float elapsed)
        {
            // Example: Time 0.5 and elapsed 1.2 give round 2 and t 0.4.
            var round = TweenData.Time <= 0 ? 0 : (int)(elapsed / TweenData.Time);
            var t = TweenData.Time <= 0 ? 1 : Mathf.Clamp01(elapsed / TweenData.Time - round);
            // At or past the end, the last round is forced with t = 1; otherwise elapsed 1.5 with
            // Time 0.5 would read as round 3 with t = 0.
            if (elapsed >= TotalTime)
            {
                round = Math.Max(1, TweenData.TweenCount) - 1;
                t = 1;
            }
            // Yoyo plays odd rounds backwards: with Time 0.5, elapsed 0.6 is round 1 with t 0.2,
            // which flips to 0.8.
            if (TweenData.LoopType == LoopType.Yoyo && round % 2 == 1)
            {
                t = 1 - t;
            }
            // Reverse mirrors each round's progress after the Yoyo flip, so a plain reverse run
            // goes from To back to From.
            if (_isReverse)
            {
                t = 1 - t;
            }
            // Easing is applied to the flipped t, so a reverse run plays the ease curve backwards;
            // for example, OutQuad then starts slowly and ends fast.
            t = DOVirtual.EasedValue(0, 1, t, TweenData.DoTweenType);

            var value = TweenData.From + (TweenData.To - TweenData.From) * t;
            // A setter from DoValueActing takes precedence over ActingType and receives only x.
            if (null != _setter)
            {
                _setter(value.x);
                return;
            }
            switch (ActingType)
            {
                case ActingType.RectPosition:
                    var rectTransform = transform as RectTransform;
                    if (null != rectTransform)
                    {
                        // UI elements move by anchoredPosition; plain transforms keep their z.
                        rectTransform.anchoredPosition = new Vector2(value.x, value.y);
                    }
                    else
                    {
                        transform.localPosition = new Vector3(value.x, value.y, transform.localPosition.z);
                    }
                    break;
                case ActingType.Scale:
                    // The z scale stays 1 whatever From and To hold.
                    transform.localScale = new Vector3(value.x, value.y, 1);
                    break;
                case ActingType.Alpha:
                    // Sets alpha on every active Graphic on this object and its children and keeps
                    // their RGB; GetComponentsInChildren skips inactive ones by default.
                    foreach (var graphic in GetComponentsInChildren<Graphic>())
                    {
                        graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, value.x);
                    }
                    break;
            }
        }

        /// <summary>
        /// 按游戏时间把一个值从 from 变到 to
        /// </summary>
        public static void DoValueActing(Action<float> setter, float from, float to, float time, Ease ease = Ease.Linear)
        {
            // The temporary object destroys itself when the run ends, through the OnStop listener
            // added below.
            var go = new GameObject("ValueActing");
            var tween = go.AddComponent<TweenBase>();
            tween.TweenData = new TweenData() { From = new Vector4(from, 0, 0, 0), To = new Vector4(to, 0, 0, 0), Time = time, DoTweenType = ease };
            tween._setter = setter;
            tween.OnStop.AddListener(() => Destroy(go));
            tween.PerformActing();
        }

        /// <summary>
        /// Set only by DoValueActing; when it is not null, Apply ignores ActingType.
        /// </summary>
        private Action<float> _setter;
    }

    public class Tween : TweenBase
    {
    }

    /// <summary>
    /// 一组动效：一起播放
    /// </summary>
    public class TweenGroup : MonoBehaviour
    {
        public UIActorGroupType UiActorGroupType;

        public float TimeInSeconds
        {
            get
            {
                float time = 0;
                // Covers tweens on this object and all active descendants; the group length is the
                // longest TotalTime, or 0 if there are none.
                foreach (var tween in GetComponentsInChildren<TweenBase>())
                {
                    time = Math.Max(time, tween.TotalTime);
                }
                return time;
            }
        }

        public void Play(bool isReverse)
        {
            foreach (var tween in GetComponentsInChildren<TweenBase>())
            {
                if (isReverse)
                {
                    tween.PerformReverseActing();
                }
                else
                {
                    tween.PerformActing();
                }
            }
        }

        public void StopPlay()
        {
            foreach (var tween in GetComponentsInChildren<TweenBase>())
            {
                // Killing a tween also clears its OnStop listeners.
                tween.KillActing();
            }
        }
    }
}
