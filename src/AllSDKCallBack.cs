/*
 * Receives result strings from the native SDK as JSON and turns each one into game state and
 * signals. OnSDKCallBack parses the JSON into an SDKData, stores it on LoginModel, and dispatches
 * on its action field to the matching Do* helper. Login and logout raise login signals, platform
 * names are mapped to the Platform enum, gold rewards open a reward UI, and rotation changes the
 * screen orientation. Failed results are only logged. Every method first checks for a registered
 * patch under its own id and, when one exists, hands the call to it instead of running the body.
 */
using com.bribevex;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK.RedPacket;
using IFix;
using strange.extensions.signal.impl;
using UnityEngine;

public class AllSDKCallBack : MonoBehaviour
{
    /// <summary>
    /// Only the patch check runs here. When a patch is registered under this method's id, the call
    /// is passed to it; otherwise nothing happens.
    /// </summary>
    private void Awake()
    {
        if (WrappersManagerImpl.IsPatched(126))
        {
            WrappersManagerImpl.GetPatch(126).__Gen_Wrap_1(this);
            return;
        }
    }

    /// <summary>
    /// Single entry point for native SDK results; the string must be JSON whose field names match
    /// SDKData.
    /// </summary>
    public void OnSDKCallBack(string result)
    {
        if (WrappersManagerImpl.IsPatched(127))
        {
            WrappersManagerImpl.GetPatch(127).__Gen_Wrap_0(this, result);
            return;
        }
        LogManager.LogError(new object[]
        {
            "OnSDKCallBack",
            result
        });
        SDKData sdkData = JsonUtility.FromJson<SDKData>(result);
        // The parsed data is stored before result is checked, so a failed callback also replaces
        // the LoginModel copy.
        Singleton<LoginModel>.Instance.SDKData = sdkData;
        // Only successful results are routed by action; unknown actions fall through to the
        // default branch and are only logged.
        if (sdkData.result)
        {
            string action = sdkData.action;
            switch (action)
            {
                case "initsdk":
                    LogManager.LogError(new object[]
                    {
                        "SDK return success ： ",
                        sdkData.action
                    });
                    // The platform name reported at init is mapped to a Platform value in DoInit
                    // and then starts the YYB login signal.
                    DoInit(sdkData.platform);
                    return;
                case "appVersion":
                    LogManager.LogError(new object[]
                    {
                        "OnSDKCallBack success ： appVersion=" + sdkData.version + ", ip=" + sdkData.ip
                    });
                    return;
                case "tuiaReward":
                    LogManager.LogError(new object[]
                    {
                        "TuiA return success ： tuiaReward : gold = ",
                        sdkData.gold
                    });
                    // DoAddGold ignores zero or negative amounts, so a reward with no gold field
                    // shows no UI.
                    DoAddGold(sdkData.gold);
                    return;
                case "ToutiaoCallback":
                    LogManager.LogError(new object[]
                    {
                        "ToutiaoCallback return success ： key = " + sdkData.key + ", value = " + sdkData.value
                    });
                    // The key and value pair from the SDK is handed to MADManager unchanged.
                    MADManager.callbackHandler(sdkData.key, sdkData.value);
                    return;
                case "login":
                    LogManager.LogError(new object[]
                    {
                        "login return success ： ",
                        sdkData.action
                    });
                    DoLogin(sdkData);
                    return;
                case "logout":
                    LogManager.LogError(new object[]
                    {
                        "logout return success ： ",
                        sdkData.action
                    });
                    DoLogout();
                    return;
                case "IAPNotification":
                    LogManager.LogError(new object[]
                    {
                        "charge return success ： ",
                        sdkData.action
                    });
                    DoCharge(sdkData.productName, sdkData.orderId);
                    return;
                case "YYBPayNotification":
                    DoYYBCharge(sdkData.cpInfo, sdkData.openid, sdkData.paykey, sdkData.pfkey, sdkData.pf, sdkData.billno, sdkData.type, sdkData.appid);
                    return;
                case "keyboard":
                    LogManager.LogError(new object[]
                    {
                        "keyboard return success ： ",
                        sdkData.text
                    });
                    // Text typed on the native keyboard is pushed into the game's input field
                    // through AllSDKManager.
                    AllSDKManager.SetInputField(sdkData.text);
                    return;
                case "rotate":
                    DoRotate(sdkData);
                    return;
                default:
                    LogManager.LogError(new object[]
                    {
                        "Android return error : have not deal with the action : ",
                        sdkData.action
                    });
                    return;
            }
        }
        else
        {
            // Failed purchase notifications get their own log line; every other failed action
            // shares the generic one.
            if (sdkData.action == "IAPNotification")
            {
                LogManager.LogError(new object[]
                {
                    "charge return fail ： ",
                    sdkData.action + " : ",
                    result
                });
                return;
            }
            LogManager.LogError(new object[]
            {
                "Android return failed : " + sdkData.action + " : ",
                result
            });
            return;
        }
    }

    /// <summary>
    /// Sets the active platform from the init callback and starts the YYB login flow.
    /// </summary>
    private void DoInit(string platform)
    {
        if (WrappersManagerImpl.IsPatched(129))
        {
            WrappersManagerImpl.GetPatch(129).__Gen_Wrap_0(this, platform);
            return;
        }
        // A null or empty name leaves PlatformId as it was and dispatches no signal. Any other
        // name dispatches the signal, including names that map to Platform.NONE.
        if (platform != null && platform != "")
        {
            AllSDKManager.PlatformId = GetPlatformId(platform);
            Singleton<LoginSignalManager>.Instance.ViewSignalManager.LoginYYBSignal.Dispatch();
        }
    }

    /// <summary>
    /// Reports a gold reward and opens the success panel showing the amount.
    /// </summary>
    private static void DoAddGold(int gold)
    {
        if (WrappersManagerImpl.IsPatched(131))
        {
            WrappersManagerImpl.GetPatch(131).__Gen_Wrap_14(gold);
            return;
        }
        // Only positive amounts pass. For example, gold 50 is reported as "50" and opens the panel
        // with ShowParams {1, 50f}.
        if (gold > 0)
        {
            float param = (float)gold;
            AllSDKManager.RewardHudongReport("reward", gold.ToString());
            Signal<CommandParam> openUISignal = Singleton<UISignalManager>.Instance.OpenUISignal;
            CommandParam commandParam = new CommandParam();
            commandParam.UIName = UIDefine.Name.IdiomGetSomethingSuccess;
            // The amount goes into the panel parameters as a float, converted above, after the
            // leading value 1.
            commandParam.ShowParams = new object[]
            {
                1,
                param
            };
            openUISignal.Dispatch(commandParam);
        }
    }

    /// <summary>
    /// Starts the client report coroutine, then a registration keyed by RedPacketManager.playerId.
    /// On success, the username and password passed to the first delegate start the login report;
    /// on failure, a warning is logged. Coroutines are started through ContextEntranceUtils because
    /// this method is static and has no MonoBehaviour of its own.
    /// </summary>
    public static void DoReport()
    {
        if (WrappersManagerImpl.IsPatched(141))
        {
            WrappersManagerImpl.GetPatch(141).__Gen_Wrap_5();
            return;
        }
        ContextEntranceUtils.StaticStartCoroutine(ChannelSDKInterfaceGlobal.EvmeRioStartClientReport());
        ContextEntranceUtils.StaticStartCoroutine(ChannelSDKInterfaceGlobal.RegisterEvmeRioBeforeLogin(RedPacketManager.playerId.ToString(), delegate (string username, string password)
        {
            ContextEntranceUtils.StaticStartCoroutine(ChannelSDKInterfaceGlobal.EvmeRioLoginReport(username, password));
        }, delegate ()
        {
            LogManager.LogWarning(new object[]
            {
                "register fail"
            });
        }));
    }

    /// <summary>
    /// Copies the SDK login onto LoginModel and AllSDKManager, then enters the game.
    /// </summary>
    public static void DoLogin(SDKData d)
    {
        if (WrappersManagerImpl.IsPatched(134))
        {
            WrappersManagerImpl.GetPatch(134).__Gen_Wrap_1(d);
            return;
        }
        Singleton<LoginModel>.Instance.AccountId = d.userId;
        // SDK logins carry no password, so the stored one is cleared rather than left over from an
        // earlier account.
        Singleton<LoginModel>.Instance.Password = string.Empty;
        AllSDKManager.PlatformId = GetPlatformId(d.platform);
        AllSDKManager.haveLogin = true;
        // The dispatch comes last so handlers of LoginEnterSignal already see the new account,
        // platform and haveLogin flag.
        Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginEnterSignal.Dispatch(false);
    }

    /// <summary>
    /// Switches the screen between portrait and landscape-left as the SDK requests.
    /// </summary>
    private static void DoRotate(SDKData d)
    {
        if (WrappersManagerImpl.IsPatched(140))
        {
            WrappersManagerImpl.GetPatch(140).__Gen_Wrap_1(d);
            return;
        }
        // Only the exact string "1" selects portrait; "0" (the SDKData default) and any other
        // value select LandscapeLeft.
        if (d.rotate == "1")
        {
            Screen.orientation = ScreenOrientation.Portrait;
            return;
        }
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    /// <summary>
    /// Maps an SDK platform name to the Platform enum.
    /// </summary>
    private static Platform GetPlatformId(string platform)
    {
        if (WrappersManagerImpl.IsPatched(130))
        {
            return WrappersManagerImpl.GetPatch(130).__Gen_Wrap_20(platform);
        }
        // Matching is exact and case-sensitive: "oppo" gives Platform.OPPO, but "OPPO", null or an
        // unlisted name gives Platform.NONE. "luobo" maps to LUOBOWAN.
        switch (platform)
        {
            case "yyb":
                return Platform.YYB;
            case "uc":
                return Platform.UC;
            case "huawei":
                return Platform.HuaWei;
            case "oppo":
                return Platform.OPPO;
            case "mi":
                return Platform.MI;
            case "meizu":
                return Platform.MeiZu;
            case "vivo":
                return Platform.VIVO;
            case "xiehong":
                return Platform.XIEHONG;
            case "youcheng":
                return Platform.YOUCHENG;
            case "xuanzang":
                return Platform.XUANZANG;
            case "luobo":
                return Platform.LUOBOWAN;
            case "quick":
                return Platform.QUICK;
            default:
                return Platform.NONE;
        }
    }

    /// <summary>
    /// Starts the relogin flow after the SDK logs the player out.
    /// </summary>
    private void DoLogout()
    {
        if (WrappersManagerImpl.IsPatched(135))
        {
            WrappersManagerImpl.GetPatch(135).__Gen_Wrap_1(this);
            return;
        }
        LogManager.LogWarning(new object[]
        {
            "DoLogout"
        });
        Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal.Dispatch();
        // On YYB, the wait-for-server flag is also cleared, which hides any pending server wait
        // state after logout.
        if (AllSDKManager.PlatformId == Platform.YYB)
        {
            Singleton<UIModel>.Instance.IsShowWaitServerResponse = false;
        }
    }

    private void DoCharge(string productName, string orderId)
    {
        if (WrappersManagerImpl.IsPatched(138))
        {
            WrappersManagerImpl.GetPatch(138).__Gen_Wrap_2(this, productName, orderId);
            return;
        }
    }

    private void DoYYBCharge(string cpInfo, string openID, string paykey, string pFkey, string pf, string billno, string type, string appID)
    {
        if (WrappersManagerImpl.IsPatched(139))
        {
            WrappersManagerImpl.GetPatch(139).__Gen_Wrap_22(this, cpInfo, openID, paykey, pFkey, pf, billno, type, appID);
            return;
        }
    }
}
