/*
 * Static shortcuts to shared managers, each read again from its singleton on every access. Most
 * come from the CommonManager singleton. ConfigManager goes through DataManager, and GameRecord
 * comes from the persistent SDK manager. The rest are their own singletons, and AudioManager is
 * read through its own Instance property.
 */
namespace com.bribevex
{
    using Common;

    /// <summary>
    /// 各个管理器的统一入口
    /// </summary>
    public static class ManagerMediator
    {
        public static DataManager DataManager
        {
            get { return Singleton<CommonManager>.Instance.DataManager; }
        }

        public static ConfigManager ConfigManager
        {
            // Goes through DataManager, so it belongs to the same CommonManager instance.
            get { return DataManager.ConfigManager; }
        }

        public static GameRecord GameRecord
        {
            get { return UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord; }
        }

        public static SystemTimeManager SystemTimeManager
        {
            // UIModel.Tick reads run time in seconds from this to expire cached views.
            get { return Singleton<CommonManager>.Instance.SystemTimeManager; }
        }

        public static TaskQueueManager TaskQueueManager
        {
            // ShowPromptCommand uses its groups to cancel and reschedule the prompt hide.
            get { return Singleton<CommonManager>.Instance.TaskQueueManager; }
        }

        public static HttpManager HttpManager
        {
            get { return Singleton<CommonManager>.Instance.HttpManager; }
        }

        public static GuidGenerator GuidGenerator
        {
            get { return Singleton<CommonManager>.Instance.GuidGenerator; }
        }

        public static SDK.ScreenDevice ScreenDevice
        {
            get { return Singleton<SDK.ScreenDevice>.Instance; }
        }

        public static TextDict TextDict
        {
            get { return Singleton<TextDict>.Instance; }
        }

        public static SDK.Audio.AudioManager AudioManager
        {
            get { return SDK.Audio.AudioManager.Instance; }
        }

        public static SDK.UI.UIDynamicEffectManager UIDynamicEffectManager
        {
            get { return Singleton<SDK.UI.UIDynamicEffectManager>.Instance; }
        }

        public static SDK.ActorObjectManager ActorObjectManager
        {
            get { return Singleton<SDK.ActorObjectManager>.Instance; }
        }

        /// <summary>
        /// Returns the shared PrefabPoolManager singleton, the same object any other Singleton of
        /// that type gives.
        /// </summary>
        public static SDK.PrefabPoolManager UIModelPreloadedPrefabPoolManager
        {
            get { return Singleton<SDK.PrefabPoolManager>.Instance; }
        }

        public static DailyRefreshTimeManager DailyRefreshTimeManager
        {
            get { return Singleton<CommonManager>.Instance.DailyRefreshTimeManager; }
        }
    }
}
