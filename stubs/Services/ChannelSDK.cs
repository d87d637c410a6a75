// Stand-in for the channel login SDK (com.bribevex.ChannelSDK): no real channel; it answers from settings.
namespace com.bribevex.ChannelSDK
{
    public static class ChannelSDKInterfaceGlobal
    {
        // 渠道数据：没有真实渠道，立即就绪
        public static System.Collections.IEnumerator FeiDouGetData()
        {
            yield return null;
        }
    }
}
