/*
 * Tracks the calendar date on each Tick and calls the zero-hour observers once the date moves
 * forward. The base class reads time from ManagerMediator.SystemTimeManager; the centre-server
 * subclass swaps in the central server's clock. OnHumanLogout drops every observer.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 每日零点刷新：跨天时通知观察者
    /// </summary>
    public class DailyRefreshTimeManager
    {
        private readonly List<KeyValuePair<int, Action>> _zeroObservers = new List<KeyValuePair<int, Action>>();
        private DateTime _lastDate;

        protected virtual SystemTimeManager TimeManager
        {
            get { return ManagerMediator.SystemTimeManager; }
        }

        /// <summary>
        /// 零点时按优先级从高到低通知
        /// </summary>
        public void AddZeroObserver(Action observer, int priority = 0)
        {
            _zeroObservers.Add(new KeyValuePair<int, Action>(priority, observer));
            // Re-sorted after each add, highest priority first. List.Sort is unstable, so
            // observers with equal priority have no fixed order.
            _zeroObservers.Sort((a, b) => b.Key.CompareTo(a.Key));
        }

        public void Tick()
        {
            var today = TimeManager.Now.Date;
            // The first Tick only records the date. Observers fire when today is later than the
            // last date, so a clock moving backwards fires nothing.
            if (_lastDate != default(DateTime) && today > _lastDate)
            {
                // Iterates a copy so an observer may add observers without breaking the loop.
                foreach (var observer in _zeroObservers.ToArray())
                {
                    observer.Value();
                }
            }
            _lastDate = today;
        }

        public void OnHumanLogout()
        {
            _zeroObservers.Clear();
        }
    }

    public class CentreServerDailyRefreshTimeManager : DailyRefreshTimeManager
    {
        protected override SystemTimeManager TimeManager
        {
            get { return Singleton<CommonManager>.Instance.CentreServerSystemTimeManager; }
        }
    }
}
