// Stand-in for the channel login SDK (com.bribevex.ChannelSDK): no real channel; it answers from settings.
namespace com.bribevex.ChannelSDK
{
    public static class ChannelSDKInterfaceGlobal
    {
    }
}
