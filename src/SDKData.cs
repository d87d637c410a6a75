/// <summary>
/// Plain field holder that JsonUtility fills from SDK callback JSON in AllSDKCallBack. Which fields
/// are set depends on the action. The rotate field defaults to "0", which DoRotate treats as
/// landscape.
/// </summary>
public class SDKData
{
    public string action;

    public bool result;

    public string userId;

    public string token;

    public string platform;

    public string orderId;

    public string productName;

    public string channelUserId;

    public string version;

    public string ip;

    public int gold;

    public string text;

    public string ChargeID;

    public string appid;

    public string openid;

    public string pfkey;

    public string pf;

    public string paykey;

    public string type;

    public string amt;

    public string billno;

    public string cpInfo;

    public string key;

    public string value;

    public string rotate = "0";
}
