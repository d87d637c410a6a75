/*
 * Count-up timers keyed by string: each stores its start value and the real-time clock at
 * registration, and Tick recomputes whole elapsed seconds from that clock, calling the delegate
 * only when the whole number changes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 正计时：从给定的秒数开始，每秒把已用的秒数交给回调
    /// </summary>
    public class TimerTimeManager : Singleton<TimerTimeManager>
    {
        private class Timer
        {
            public float StartSeconds;
            public float StartTime;
            public int LastSeconds;
            public CountDownTimeManager.TimeCalcIntDelegate Delegate;
        }

        private readonly Dictionary<string, Timer> _timers = new Dictionary<string, Timer>();

        public void AddEveryDelegateToTimeCalc(string key, float startSeconds, CountDownTimeManager.TimeCalcIntDelegate intDelegate)
        {
            // Reusing a key replaces the earlier timer.
            _timers[key] = new Timer()
            {
                StartSeconds = startSeconds,
                StartTime = Time.realtimeSinceStartup,
                LastSeconds = (int)startSeconds,
                Delegate = intDelegate,
            };
            if (intDelegate != null)
            {
                // The delegate gets the starting value at once, truncated to int.
                intDelegate((int)startSeconds);
            }
        }

        public bool RemoveFromTimeCalc(string key)
        {
            return _timers.Remove(key);
        }

        public void Tick(float deltaTimeInSecond)
        {
            // Iterating a copy lets delegates remove timers during the pass.
            foreach (var timer in new List<Timer>(_timers.Values))
            {
                // The frame delta is not used; start 10 registered at real time 100 gives 12 at
                // 102.7.
                var seconds = (int)(timer.StartSeconds + Time.realtimeSinceStartup - timer.StartTime);
                if (seconds == timer.LastSeconds)
                {
                    continue;
                }

                timer.LastSeconds = seconds;
                if (timer.Delegate != null)
                {
                    timer.Delegate(seconds);
                }
            }
        }
    }
}
