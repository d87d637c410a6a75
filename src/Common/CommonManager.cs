/*
 * Builds and holds one instance of each shared service manager and drives them. The constructor
 * creates them. InitAsync runs as a coroutine that loads resources before GUID setup and data
 * registration. Tick forwards each frame's elapsed time to the time-based managers, and
 * OnHumanLogout passes logout on to both daily refresh managers.
 */
using System;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    public class CommonManager : Singleton<CommonManager>
    {
        public DataManager DataManager { get; private set; }

        public GuidGenerator GuidGenerator { get; private set; }

        public SystemTimeManager SystemTimeManager { get; private set; }

        public CentreServerSystemTimeManager CentreServerSystemTimeManager { get; private set; }

        public HttpManager HttpManager { get; private set; }

        public TaskQueueManager TaskQueueManager { get; private set; }

        public DailyRefreshTimeManager DailyRefreshTimeManager { get; private set; }

        public CentreServerDailyRefreshTimeManager CentreServerDailyRefreshTimeManager { get; private set; }

        public CountDownTimeManager CountDownTimeManager { get; private set; }

        public TimerTimeManager TimerTimeManager { get; private set; }


        public CommonManager()
        {
            // Any exception is logged and swallowed, so managers after the failing one stay null
            // while the singleton itself is still created.
            try
            {
                // 必须要先添置，后面的manager才能使用
                DataManager = new DataManager();
                GuidGenerator = new GuidGenerator();

                SystemTimeManager = new SystemTimeManager();
                CentreServerDailyRefreshTimeManager = new CentreServerDailyRefreshTimeManager();
                CentreServerSystemTimeManager = new CentreServerSystemTimeManager();
                HttpManager = new HttpManager();

                TaskQueueManager = new TaskQueueManager();

                DailyRefreshTimeManager = new DailyRefreshTimeManager();
                // These two come from their own singletons, so other code using Singleton gets the
                // same instances; the managers above are built with new and are held only here.
                CountDownTimeManager = Singleton<CountDownTimeManager>.Instance;
                TimerTimeManager = Singleton<TimerTimeManager>.Instance;
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }


        public System.Collections.IEnumerator InitAsync()
        {
            // Yielding the nested enumerator makes the calling coroutine wait until resources are
            // initialised, before GUIDs and data are set up.
            yield return Singleton<ResourceManager>.Instance.InitAsync(); //需要最先执行的管理器改成异步化

            GuidGenerator.Init();
            yield return DataManager.RegisterAsync();
        }

        public void OnHumanLogout()
        {
            DailyRefreshTimeManager.OnHumanLogout();
            CentreServerDailyRefreshTimeManager.OnHumanLogout();
        }

        public void Tick(float deltaTimeInSecond)
        {
            // The clock managers advance before the countdown, timer and task-queue ticks. The two
            // daily refresh managers run last and take no elapsed time.
            SystemTimeManager.Tick(deltaTimeInSecond);
            CentreServerSystemTimeManager.Tick(deltaTimeInSecond);
            CountDownTimeManager.Tick(deltaTimeInSecond);
            TimerTimeManager.Tick(deltaTimeInSecond);
            TaskQueueManager.Tick(deltaTimeInSecond);
            DailyRefreshTimeManager.Tick();
            CentreServerDailyRefreshTimeManager.Tick();
        }
    }
}
