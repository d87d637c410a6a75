/*
 * Bridges callbacks on iOS and handles QuickSDK login verification and basic app lifecycle.
 * OnSDKCallBack passes native results straight to AllIOSSDKCallBack. loginVerify builds a query
 * with paramBuilder and sends a blocking GET to the verify URL. On an "ok" reply, it builds a
 * login JSON result and feeds it back through OnSDKCallBack. onExit asks for confirmation before
 * quitting, and onPauseGame and onResumeGame freeze and restore Time.timeScale. Every method first
 * defers to a patch registered under its own id.
 */
using System;
using System.Collections.Generic;
using com.bribevex;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using IFix;
using UnityEngine;

public class IOSCallBack
{
    private const string server = "https://login.example:61821/supertank/";

    private static string PRODUCT_CODE = "YOUR_PRODUCT_CODE";

    /// <summary>
    /// paramBuilder's output starts with "?" and is appended directly to this value to form the
    /// request URL.
    /// </summary>
    private string _loginVerifyURL = "https://login.example:61821/supertank//login";

    public void OnSDKCallBack(string result)
    {
        if (WrappersManagerImpl.IsPatched(146))
        {
            WrappersManagerImpl.GetPatch(146).__Gen_Wrap_0(this, result);
            return;
        }
        AllIOSSDKCallBack.OnSDKCallBack(result);
    }

    public static void OnLogin()
    {
        if (WrappersManagerImpl.IsPatched(147))
        {
            WrappersManagerImpl.GetPatch(147).__Gen_Wrap_5();
            return;
        }
        _ = AllIOSSDKManager.IsInit;
    }

    /// <summary>
    /// Verifies a QuickSDK login with the login server and, on success, reports it as a "login"
    /// action.
    /// </summary>
    private void loginVerify(string code, string token, string uid)
    {
        if (WrappersManagerImpl.IsPatched(148))
        {
            WrappersManagerImpl.GetPatch(148).__Gen_Wrap_11(this, code, token, uid);
            return;
        }
        string text = "";
        // The timestamp comes from the server clock held by SystemTimeManager, not the device
        // clock.
        long serverTime = ManagerMediator.SystemTimeManager.ServerTime;
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("platform", "quicksdk");
        dictionary.Add("token", token);
        dictionary.Add("pid", code);
        dictionary.Add("f", com.bribevex.Common.ConfigManager.AppInfoConfig.GetAppFValue());
        dictionary.Add("timestamp", serverTime + "");
        dictionary.Add("gameid", ManagerMediator.ConfigManager.ChannelConfig.FeiDouThirdRegGameId + "");
        dictionary.Add("uid", uid);
        dictionary.Add("channel_code", "");
        text = paramBuilder(dictionary);
        // The token's URL-encoded form is replaced with "***" for logging. An empty or null token
        // is left unmasked because string.Replace throws on an empty or null search value.
        string logText = string.IsNullOrEmpty(token) ? text : text.Replace(System.Net.WebUtility.UrlEncode(token), "***");
        LogManager.LogWarning(new object[]
        {
            "sdkloginVerify,param",
            logText
        });
        try
        {
            string text2 = _loginVerifyURL + text;
            LogManager.LogWarning(new object[]
            {
                "php sdk",
                "loginVerify:" + _loginVerifyURL + logText
            });
            // GetResponse blocks the calling thread until the reply arrives. Connection failures
            // and HTTP error statuses throw and end in the catch block below.
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(text2);
            request.Method = "GET";
            request.ContentType = "text/html;charset=UTF-8";
            using System.Net.WebResponse response = request.GetResponse();
            using System.IO.Stream responseStream = response.GetResponseStream();
            using System.IO.StreamReader streamReader = new System.IO.StreamReader(responseStream, System.Text.Encoding.GetEncoding("utf-8"));
            string text3 = streamReader.ReadToEnd();
            streamReader.Close();
            responseStream.Close();
            // Only the status before the first ':' is logged, so the identifiers and token in the
            // rest of the reply stay out of the log.
            LogManager.LogWarning(new object[]
            {
                "sdkloginVerify,jsonData",
                text3.Split(':')[0]
            });
            string[] array = text3.Split(new char[]
            {
                ':'
            });
            // The reply is colon-separated. For "ok:x:c:u:t", parts 2, 3 and 4 become
            // channelUserId "c", userId "u" and token "t". A reply with fewer than five parts
            // throws here and is only logged. A non-"ok" status does nothing.
            if (array[0].Equals("ok"))
            {
                string result = "{\"result\":true,\"action\":\"login\", \"channelUserId\":\"" + array[2] + "\", \"userId\":\"" + array[3] + "\", \"token\":\"" + array[4] + "\", \"platform\":\"quick\"}";
                OnSDKCallBack(result);
            }
        }
        catch (Exception ex)
        {
            LogManager.LogError(new object[]
            {
                "login error",
                ex
            });
        }
    }

    /// <summary>
    /// Builds a URL query from the dictionary in its enumeration order, with URL-encoded values,
    /// and logs a copy in which the token is masked. For example, {platform: quicksdk, token: "a
    /// b"} gives "?platform=quicksdk&amp;token=a+b".
    /// </summary>
    private string paramBuilder(Dictionary<string, string> dic)
    {
        if (WrappersManagerImpl.IsPatched(154))
        {
            return WrappersManagerImpl.GetPatch(154).__Gen_Wrap_26(this, dic);
        }
        string text = "?";
        string logText = "?";
        foreach (string current in dic.Keys)
        {
            string text2 = dic[current];
            text = text + current + "=" + System.Net.WebUtility.UrlEncode(text2) + "&";
            logText = logText + current + "=" + (current == "token" ? "***" : text2) + "&";
        }
        // Drops the trailing "&". With an empty dictionary, "?" shrinks to an empty string.
        text = text.Substring(0, text.Length - 1);
        LogManager.Log(new object[]
        {
            "param ",
            logText
        });
        return text;
    }

    public static void OnLogout()
    {
        if (WrappersManagerImpl.IsPatched(157))
        {
            WrappersManagerImpl.GetPatch(157).__Gen_Wrap_5();
            return;
        }
    }

    public static void OnIAP(string orderID, string productName, string zoneId, string roleId, string productPrice, string CallBackInfo, string productId = "0", string roleName = "0", string roleLevel = "0", string coinBalance = "0", string userVipLevel = "0", string userGang = "0", string zoneName = "", string count = "", string roleCreateTime = "0")
    {
        if (WrappersManagerImpl.IsPatched(158))
        {
            WrappersManagerImpl.GetPatch(158).__Gen_Wrap_27(orderID, productName, zoneId, roleId, productPrice, CallBackInfo, productId, roleName, roleLevel, coinBalance, userVipLevel, userGang, zoneName, count, roleCreateTime);
            return;
        }
    }

    public static void UpdateRole(string roleId = "0", string roleName = "0", string roleLevel = "0", string zoneId = "0", string zoneName = "0", string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0", string userGangId = "", string rolePower = "")
    {
        if (WrappersManagerImpl.IsPatched(159))
        {
            WrappersManagerImpl.GetPatch(159).__Gen_Wrap_28(roleId, roleName, roleLevel, zoneId, zoneName, userGang, userBalances, userVipLevel, roleCreateTime, userGangId, rolePower);
            return;
        }
    }

    public static void OnCreateRole(string roleId = "0", string roleName = "0", string roleLevel = "0", string zoneId = "0", string zoneName = "0", string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0", string userGangId = "", string rolePower = "")
    {
        if (WrappersManagerImpl.IsPatched(160))
        {
            WrappersManagerImpl.GetPatch(160).__Gen_Wrap_28(roleId, roleName, roleLevel, zoneId, zoneName, userGang, userBalances, userVipLevel, roleCreateTime, userGangId, rolePower);
            return;
        }
    }

    public static void OnEnterGame(string roleId = "0", string roleName = "0", string roleLevel = "0", string zoneId = "0", string zoneName = "0", string userGang = "", string userBalances = "0", string userVipLevel = "0", string roleCreateTime = "0", string userGangId = "", string rolePower = "")
    {
        if (WrappersManagerImpl.IsPatched(161))
        {
            WrappersManagerImpl.GetPatch(161).__Gen_Wrap_28(roleId, roleName, roleLevel, zoneId, zoneName, userGang, userBalances, userVipLevel, roleCreateTime, userGangId, rolePower);
            return;
        }
    }

    /// <summary>
    /// Shows the exit confirmation box using the ExitTishi message table row. Only the confirm
    /// action is set, and it quits the application; cancel has no handler.
    /// </summary>
    public void onExit()
    {
        if (WrappersManagerImpl.IsPatched(162))
        {
            WrappersManagerImpl.GetPatch(162).__Gen_Wrap_1(this);
            return;
        }
        MessageBoxDictType messageBoxDictType = MessageBoxDictType.ExitTishi;
        TableTemplateMessageBox tableData = ManagerMediator.DataManager.GetTableData<TableTemplateMessageBox>((int)messageBoxDictType);
        Singleton<com.bribevex.Context.UI.UISignalManager>.Instance.OpenMessageBoxSignal.Dispatch(new com.bribevex.Context.UI.OpenMessageBoxCommand.CommandParam(messageBoxDictType, delegate
        {
            Application.Quit();
        }, null, tableData.Title, tableData.Content1, tableData.WarningContent, tableData.ConfirmText, tableData.CancelText, 0, true));
    }

    public void onPauseGame()
    {
        if (WrappersManagerImpl.IsPatched(173))
        {
            WrappersManagerImpl.GetPatch(173).__Gen_Wrap_1(this);
            return;
        }
        // A time scale of 0 stops scaled time such as Time.deltaTime. Real-time clocks, including
        // the countdowns in CountDownTimeManager, keep running.
        Time.timeScale = 0f;
    }

    public void onResumeGame()
    {
        if (WrappersManagerImpl.IsPatched(174))
        {
            WrappersManagerImpl.GetPatch(174).__Gen_Wrap_1(this);
            return;
        }
        Time.timeScale = 1f;
    }
}
