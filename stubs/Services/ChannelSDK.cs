// Stand-in for the channel login SDK (com.bribevex.ChannelSDK): no real channel; fixed answers: channel data ready at
// once, reports printed, registration answered with the given id.
namespace com.bribevex.ChannelSDK
{
    public static class ChannelSDKInterfaceGlobal
    {
        // 渠道数据：没有真实渠道，立即就绪
        public static System.Collections.IEnumerator FeiDouGetData()
        {
            yield return null;
        }

        // 上报和注册：没有真实渠道，只打印；注册用给出的 Id 作用户名，密码为空
        public static System.Collections.IEnumerator EvmeRioStartClientReport()
        {
            System.Console.Error.WriteLine("[channel] StartClientReport");
            yield return null;
        }

        public static System.Collections.IEnumerator RegisterEvmeRioBeforeLogin(string id, System.Action<string, string> onSuccess, System.Action onFail)
        {
            System.Console.Error.WriteLine("[channel] Register " + id);
            yield return null;
            onSuccess(id, string.Empty);
        }

        public static System.Collections.IEnumerator EvmeRioLoginReport(string username, string password)
        {
            System.Console.Error.WriteLine("[channel] LoginReport " + username);
            yield return null;
        }
    }
}
