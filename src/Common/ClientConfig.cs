/*
 * Defines three client-side settings holders: general client and service settings, in-game
 * presentation settings, and resource-loading flags. All three are Serializable data with public
 * fields. The one computed value, HallCameraAmendFieldOfView, adjusts the hall camera's field of
 * view by the screen ratio difference from ManagerMediator.ScreenDevice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 公共配置
    /// </summary>
    [System.Serializable]
    public class ClientConfig : JsonData
    {
        public string Channel; // 渠道
        public bool BuglyDebugMode;
        public string AutoReportLogLevel;
        /// <summary>
        /// Separate app IDs are kept for Android and iOS builds.
        /// </summary>
        public string BuglyAppIDForAndroid;
        public string BuglyAppIDForIOS;
        public string Wechatappid;
        public string WechatappSecretst;
        public bool IsEnableDebug;
        public bool DebugLogInReleaseBuild;
        /// <summary>
        /// These are separate fields from the same-named server URLs on AppInfoConfig; setting one
        /// does not change the other.
        /// </summary>
        public string CDNServerBaseURL;
        public string DownloadServerBaseURL;
        public string UploadServerBaseURL;
        public Vector2 DatumResolution; //逻辑坐标系分辨率，界面元素放置需要考虑此分辨率
        public float ShowWaitServerUITime; //显示异步操作ui显示等待时间，小于此时间，显示异步操作ui会影响显示层次
        public float LiuHaiScreenEdgeDistance;
        public float ShowWaitServerUITimeAfterCGLogin; //登录完CG后显示显示异步操作ui显示等待时间，小于此时间，显示异步操作ui会影响显示层次
        public float WaitServerResponseTimeout; //等待服务器响应最大超时时间
        public bool ShowScreenBlur; //屏幕模糊设置
        public int ScreenBlurDownSampleNum; //屏幕模糊降采样设置
        public float ScreenBlurSpreadSize; //屏幕模糊缩放大小
        public int ScreenBlurIterations; //屏幕模糊迭代计算次数
        public float MinSendMessageInterval; //最小发送消息间隔
        public float MinClickInterval; //最小点击间隔；
        public float ClickSwipeTimeSensitivity; //点击滑动时间敏感度,在这个时间之内认为是点击
        public float ClickSwipeDistanceSensitivity; //点击滑动移动距离敏感度，平方距离，距离之内认为是点击
    }

    /// <summary>
    /// 客户端游戏配置
    /// </summary>
    [System.Serializable]
    public class ClientGameConfig : JsonData
    {
        public float StageScrollViewContentExtraWidth; //关卡ScrollView的Content额外宽度（左右各一半）

        public float TankSpeedShaderValueRate; //坦克速度和坦克shader参数的比例
        /// <summary>
        /// Twelve shadow resource paths: base and turret, for attack and for defend, each for
        /// morning, noon and dusk.
        /// </summary>
        public string TankBaseAttackMorningShadowResourcePath;
        public string TankTurretAttackMorningShadowResourcePath;
        public string TankBaseAttackNoonShadowResourcePath;
        public string TankTurretAttackNoonShadowResourcePath;
        public string TankBaseAttackDuskShadowResourcePath;
        public string TankTurretAttackDuskShadowResourcePath;
        public string TankBaseDefendMorningShadowResourcePath;
        public string TankTurretDefendMorningShadowResourcePath;
        public string TankBaseDefendNoonShadowResourcePath;
        public string TankTurretDefendNoonShadowResourcePath;
        public string TankBaseDefendDuskShadowResourcePath;
        public string TankTurretDefendDuskShadowResourcePath;

        public float HallCameraAmendFieldOfView
        {
            // Always adds ScreenRatioDiff times 10 to HallCameraFieldOfView, without the
            // IsOverScale check that BattleConfig.CameraAmendFieldOfView makes. For example, 40
            // with a diff of 0.15 gives 41.5. The field it reads is declared further down, which
            // does not matter for a property.
            get { return HallCameraFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10; }
        }

        public Vector2 ArenaRankPosFirst; //竞技场排名的初始位置
        public int ArenaRankPosWidth; //竞技场排名图片x轴之间的位置间隔
        public int ArenaRankPosHight; //竞技场排名图片Y轴之间的位置间隔

        public float BattleReportMinSendIntervalTime; //战斗回报消息最小发送间隔时间

        public float ModelHeadHeightOffset; //模型头的高度偏移
        public Vector2 ModelHeadUIIgnorePositionOffset; //模型头部UI忽略位置偏移
        public Vector2 ModelHeadUpCombatUIOffset; //模型头上方战力UI的偏移

        public bool EnableBeginnerGuide; //是否启用新手引导
        public string LoginAndHallFlagPath; // 登录和大厅坦克特效位置

        /// <summary>
        /// This is an array, while the specialist tank ids below are a List; both hold tank
        /// template ids.
        /// </summary>
        public int[] DefaultHallTankTemplateIds; // 默认大厅装扮的坦克id
        public List<int> DefaultZhuanJingTankTemplateIds; // 默认大厅装扮的专精坦克id
        public int DefaultTankJinJieLevel; // 默认大厅装扮的进阶等级
        public int DefaultShowTuZhuangTemplateId; // 选择坦克界面上默认选中的图装id
        public float HallCameraSwipeSpeedRate; // 大厅相机滑动速率
        public float HallCameraSwipeMoveTime; // 大厅相机滑动后的移动时间
        public float HallCameraFieldOfView; // 大厅相机视野角度

        public float UITankMoveSpeed; // 选择坦克界面的坦克运动速度
        public float HallTankAppearTime; // 大厅坦克出现的移动时间
        public float HallTankMoveTime; // 大厅坦克移动时间
        public float DrawCardTankMoveTime; // 抽卡界面坦克移动时间
        public float DrawCardTankMoveToStopPointTime; // 抽卡界面坦克运动到停止点的时间
        public float DrawCardTankStayTime; // 抽卡界面坦克在停止点的逗留时间

        public float StoryOnePlayDelayTime; // 第一关剧情演出延迟时间
        public float StoryOnePlayTime; // 第一关剧情演出时间
        public float StoryOnePlayStayTime; // 第一关剧情演出结束后停留时间

        public float JiaoFeiRewardShowTime; // 缴费关卡cg播放后奖励显示时间
        public float TankArrayTankRotationSpeed; // 坦克阵型坦克旋转速率
        public float WorldMapZoomSensitivity; // 世界地图滑动缩放的敏感度值
        public int FirstBattlePlayRoundId; // 第一关战斗演出房间id
        public int MingJiangBoxId; // 鸣江宝箱id
        public int GlodBoxKeyId; // 高级宝箱钥匙id
        public int SkipVipLimit; // 副本关卡跳过界面vip限制
        public int ShiLianSkipVipLimit; // 试炼之地跳过界面vip限制
        /// <summary>
        /// This is an int, unlike the float intervals elsewhere, so it only holds whole numbers.
        /// </summary>
        public int RequestTickTime; // 请求战斗计时时间
    }

    /// <summary>
    /// 客户端资源配置
    /// </summary>
    [System.Serializable]
    public class ClientResourceConfig : JsonData
    {
        /// <summary>
        /// Three independent flags; nothing in this class combines IsLoadAssetBundle with its
        /// editor variant.
        /// </summary>
        public bool IsLoadAssetBundle;
        public bool IsEditorLoadAssetBundle;
        public bool IsShowLog;
    }
}
