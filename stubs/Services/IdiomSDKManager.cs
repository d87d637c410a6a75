// Stand-in for the ad SDK (IdiomSDKManager): videos, interstitials, banners and natives. A rewarded video is ready,
// and showing it finishes at once as watched (nothing is shown); a test's own SetVideoReady(false) makes it not ready.
// Interstitials and native ads are never ready (a load never finishes); a request is printed, and a shown
// interstitial ends at once.
using System;

namespace com.bribevex.ChannelSDK
{
    public static class IdiomSDKManager
    {
        static bool s_VideoReady = true;

        public static bool isShowNative;
        public static bool canShowBanner { get { return false; } }
        public static bool canMaskWord { get { return false; } }

        static void Record(string request)
        {
            Console.Error.WriteLine("[ads] " + request);
        }

        // 测试自己的调用可以让视频不可播放
        public static void SetVideoReady(bool ready) { s_VideoReady = ready; }

        public static bool isVideoReady() { return s_VideoReady; }
        public static void reloadVideo() { Record("reloadVideo"); }

        public static void showVideo(Action onSuccess, Action onFail)
        {
            Record("showVideo");
            if (!s_VideoReady)
            {
                onFail?.Invoke();
                return;
            }
            onSuccess?.Invoke();
        }

        public static bool readyInterstitialAd() { return false; }
        public static void loadInterstitialAd(Action onLoaded) { Record("loadInterstitialAd"); }
        public static void showInterstitialAd(Action onEnd) { Record("showInterstitialAd"); onEnd?.Invoke(); }
        public static void loadBannerAd() { Record("loadBannerAd"); }
        public static void removeBannerAd() { Record("removeBannerAd"); }
        public static bool readyNative() { return false; }
        public static void loadNative(Action onLoaded = null) { Record("loadNative"); }
        public static void showNative(float posY) { Record("showNative " + posY); }
        public static void cleanNative() { Record("cleanNative"); }

        // 红包上限和红包名字：没有红包服务时为 0 和空
        public static float GetRedValue() { return 0f; }
        public static string GetRedPackageName() { return string.Empty; }
    }

    public static class IOSNotificationManager
    {
        public static void ResetNotification() { Console.Error.WriteLine("[notification] ResetNotification"); }
    }

    public static class IOSGameCenterManager
    {
        public static void ShowLeaderboard() { Console.Error.WriteLine("[gamecenter] ShowLeaderboard"); }
    }

    public static class MADManager
    {
        public static void callbackHandler(string key, string value) { Console.Error.WriteLine("[mad] " + key + " " + value); }
    }
}

namespace com.bribevex.SDK
{
    /// <summary>
    /// 防沉迷：开始检查时打印一行
    /// </summary>
    public class AntiAddictionManager
    {
        public void Init() { Console.Error.WriteLine("[antiaddiction] Init"); }
    }
}
