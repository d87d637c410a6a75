using System;
using System.Collections.Generic;

namespace com.bribevex.Common
{
    /// <summary>
    /// 每日零点刷新：跨天时通知观察者
    /// </summary>
    public class DailyRefreshTimeManager
    {
        private readonly List<Action> _zeroObservers = new List<Action>();
        private DateTime _lastDate;

        protected virtual SystemTimeManager TimeManager
        {
            get { return ManagerMediator.SystemTimeManager; }
        }

        public void AddZeroObserver(Action observer)
        {
            _zeroObservers.Add(observer);
        }

        public void Tick()
        {
            var today = TimeManager.Now.Date;
            if (_lastDate != default(DateTime) && today > _lastDate)
            {
                foreach (var observer in _zeroObservers.ToArray())
                {
                    observer();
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
