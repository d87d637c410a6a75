using com.bribevex.Common;
using com.bribevex.SDK;

/// <summary>
/// iOS SDK 的回调：和安卓一样交给场景里的 AllSDKCallBack 处理
/// </summary>
public static class AllIOSSDKCallBack
{
    public static void OnSDKCallBack(string result)
    {
        // This throws if the SDK manager object carries no AllSDKCallBack. IsInit checks exactly
        // that.
        UnitySingletonPersistent<UnitySDKManager>.Instance.GetComponent<AllSDKCallBack>().OnSDKCallBack(result);
    }
}

/// <summary>
/// iOS SDK：场景里有接收回调的 AllSDKCallBack 时算初始化完成
/// </summary>
public static class AllIOSSDKManager
{
    public static bool IsInit
    {
        get { return null != UnitySingletonPersistent<UnitySDKManager>.Instance.GetComponent<AllSDKCallBack>(); }
    }
}
