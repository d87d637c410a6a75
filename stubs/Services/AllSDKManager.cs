// Stand-in for the phone's ad, report and store SDK (AllSDKManager): nothing is shown or sent; every request is
// printed, so that a run can read what the game asked for.
using System;

namespace com.bribevex.ChannelSDK
{
    /// <summary>
    /// 渠道平台
    /// </summary>
    public enum Platform
    {
        NONE, HuaWei, LUOBOWAN, MI, MeiZu, OPPO, QUICK, UC, VIVO, XIEHONG, XUANZANG, YOUCHENG, YYB,
    }

    public static class AllSDKManager
    {
        public static Platform PlatformId { get; set; }
        public static bool IsDebug { get { return false; } }
        public static bool haveLogin;
        public static string InputText { get; private set; }

        static void Record(string request)
        {
            Console.Error.WriteLine("[sdk] " + request);
        }

        public static void InitSDK() { Record("InitSDK"); }
        public static void RequestStoreReview() { Record("RequestStoreReview"); }
        public static void SetInputField(string text) { InputText = text; Record("SetInputField " + text); }
        public static void showTuiaAD(string action) { Record("showTuiaAD " + action); }
        public static void RewardReport(string key, string value) { Record("RewardReport " + key + " " + value); }
        public static void RewardHudongReport(string key, string value) { Record("RewardHudongReport " + key + " " + value); }
        public static void PlayerReport(string key, string value) { Record("PlayerReport " + key + " " + value); }
        public static void BuildingReport(string key, string value) { Record("BuildingReport " + key + " " + value); }
        public static void FriendReport(string key, string value) { Record("FriendReport " + key + " " + value); }
    }
}
