/*
 * Drives the main screen of the idiom game: it wires scene objects into fields, and on each show
 * it rebuilds the player, building, background, turntable, red-packet and phone widgets from the
 * model and config. It also starts several timed groups: drifting clouds, rotating chat lines, and
 * a red-packet reminder countdown. OnHide stops all of these by the same group names and timer
 * key. The turntable runs through a chain: StartTurntableEvent plays a video (or skips it in debug
 * builds), then Reward, then either a server red-packet request or StartLottery. StartLottery
 * spins the pointer, and the callback registered in TurntableEvent reads _money and _total to pay
 * out the result.
 */
using System;
using System.Collections.Generic;
using com.bribevex.SDK;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK.UI;
using Spine.Unity;
using com.bribevex.SDK.RedPacket;
using com.bribevex.ChannelSDK;
using com.bribevex.nativecode;
using strange.extensions.signal.impl;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomMainUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/GoToAnswer")] public EventTriggerListener GoToAnswer;
        [AutoUIInject("Panel/GoToAnswer/Icon")] public Transform GoToAnswerTiLiIcon;
        [AutoUIInject("Panel/Promote")] public EventTriggerListener Promote;
        [AutoUIInject("Panel/Promote/Text")] public Text PromoteText;
        [AutoUIInject("Panel/NoEnoughTip")] public Text NoEnoughTip;
        [AutoUIInject("Panel/Music")] public EventTriggerListener Music;
        [AutoUIInject("Panel/RankingList")] public EventTriggerListener RankingList;
        [AutoUIInject("Panel/Music/Close")] public GameObject MusicClose; 
        [AutoUIInject("Panel/SoundEffect")] public EventTriggerListener SoundEffect; 
        [AutoUIInject("Panel/SoundEffect/Close")] public GameObject  SoundEffectClose;
        [AutoUIInject("Panel/PassRedPacket")] public EventTriggerListener PassRedPacket;
        [AutoUIInject("Panel/Phone")] public EventTriggerListener Phone;
        [AutoUIInject("Panel/Phone/RedDot")] public GameObject PhoneRedDot;
        [AutoUIInject("Panel/Phone/RedDot/Times")] public Text PhoneTimes;
        [AutoUIInject("Panel/Turntable ")] public EventTriggerListener Turntable;
        [AutoUIInject("Panel/TurntableView")] public IdiomTurntableElementView IdiomTurntableView;
        [AutoUIInject("Panel/TurntableView/Pointer")] public ZhuanPanControl Pointer;
        [AutoUIInject("Panel/TurntableView/StartTurn")] public EventTriggerListener StartTurn;
        /// <summary>
        /// Same object as StartTurn; RefreshTurntableState swaps this image's sprite and toggles
        /// its raycastTarget, which is how the start button is disabled without unhooking the
        /// listener.
        /// </summary>
        [AutoUIInject("Panel/TurntableView/StartTurn")] public Image StartTurnIcon;
        [AutoUIInject("Panel/TurntableView/StartTurn/Free")] public GameObject Free;
        [AutoUIInject("Panel/TurntableView/StartTurn/Video")] public GameObject Video;
        [AutoUIInject("Panel/TurntableView/CloseTurntable")] public EventTriggerListener CloseTurntable;
        [AutoUIInject("Panel/TurntableView/TurntableRemainTimes")] public Text TurntableRemainTimes;
        [AutoUIInject("Panel/PassRedPacketView/GetRedPacket")] public EventTriggerListener GetRedPacket;
        [AutoUIInject("Panel/PassRedPacketView/GoToAnswer")] public EventTriggerListener PassRedPacketGoToAnswer;
        [AutoUIInject("Panel/RedPacketButtonElementView")] public RedPacketButtonElementView RedPacketButtonView;
        [AutoUIInject("Panel/IdiomUITitleElementView")] public IdiomUITitleElementView IdiomUITitleView;
        [AutoUIInject("Panel/PassRedPacketView")] public GameObject PassRedPacketView;
        [AutoUIInject("Build")] public Image BuildIcon;
        [AutoUIInject("BuildClick")] public EventTriggerListener ClickBuild;
        [AutoUIInject("Panel/Player")] public GameObject Player;
        [AutoUIInject("Panel/Player/Player")] public EventTriggerListener ClickPlayer;
        [AutoUIInject("Panel/Player/Player/Di1")] public Image PlayerDi1;
        [AutoUIInject("Panel/Player/Player/Di2")] public Image PlayerDi2;
        [AutoUIInject("Panel/Player/Player/Player")] public SkeletonGraphic PlayerSpine;
        [AutoUIInject("Panel/Player/Player/Name/Value")] public Text PlayerName;
        [AutoUIInject("XianYou/ScrollView")] public IdiomXianYouScrollView ScrollView;
        [AutoUIInject("Panel/StartBeginnerGuid")] public GameObject StartBeginnerGuid;

        [AutoUIInject("Bg/Bg1")] public Image Bg1;
        [AutoUIInject("Bg/Bg2")] public Image Bg2;

        [AutoUIInject("Panel/Yun/Yun1Pos1")] public Transform Yun1Pos1;
        [AutoUIInject("Panel/Yun/Yun1Pos2")] public Transform Yun1Pos2;
        /// <summary>
        /// The Tween and the Image below share one object, so MoveYun animates the same cloud whose
        /// sprite AddPlayAction randomizes.
        /// </summary>
        [AutoUIInject("Panel/Yun/Yun1")] public Tween Yun1;
        [AutoUIInject("Panel/Yun/Yun1")] public Image Yun1Icon;
        [AutoUIInject("Panel/Yun/Yun2Pos1")] public Transform Yun2Pos1;
        [AutoUIInject("Panel/Yun/Yun2Pos2")] public Transform Yun2Pos2;
        [AutoUIInject("Panel/Yun/Yun2")] public Tween Yun2;
        [AutoUIInject("Panel/Yun/Yun2")] public Image Yun2Icon;

        //证明建筑是否变化的特效
        [AutoUIInject("BuildShengJiEffect")] public GameObject BuildShengJiEffect;
        [AutoUIInject("BuildShengJiEffect/Effect")] public SkeletonGraphic BuildShengJiEffectSpine;
        [AutoUIInject("Panel/PlayerShengJiEffect")] public GameObject PlayerShengJiEffect;
        [AutoUIInject("Panel/PlayerShengJiEffect/PlayerShengJiEffect")] public SkeletonGraphic PlayerShengJiEffectSpine;
        [AutoUIInject("Panel/RedPacketRemind")] public GameObject RedPacketRemind;
        [AutoUIInject("Panel/Activity")] public EventTriggerListener Activity;
        [AutoUIInject("Panel/Player/Guang")] public GameObject PlayerGuang;
        /// <summary>
        /// SetGuang switches these on by index in ascending order as the role level rises, so their
        /// order in the array matters.
        /// </summary>
        [AutoUIInject("Panel/Player/Guang/?", 1, 6)] public GameObject[] PlayerGuangs;

        [AutoUIInject("Ps")] public ParticleSystem Ps;
        [AutoUIInject("Panel/Turntable /RedDot/TimesRemainText")] public LinkImageText TurntableRemainTimesInMainView;
        [AutoUIInject("Panel/RedPacket")] public GameObject RedPacket;
        [AutoUIInject("Panel/RedPacket/DiBan")] public EventTriggerListener RedPacketTiXian;
        [AutoUIInject("Panel/RedPacket/Value")] public Text RedPacketMoney;
        [AutoUIInject("Panel/Line")] public GameObject PrivateService;
        [AutoUIInject("Panel/Line/Service")] public EventTriggerListener Service;
        [AutoUIInject("Panel/Line/Private")] public EventTriggerListener Private;
        /// <summary>
        /// Last template chosen by RefreshPlayer: the current promotable one, or else the next one;
        /// null when neither exists.
        /// </summary>
        public TableTemplateRole Role;
        /// <summary>
        /// Set only when the 15-second reminder countdown runs out; cleared again on each show and
        /// on hide.
        /// </summary>
        public bool _isShowRedPacketRemind;

        /// <summary>
        /// Red-packet amount and new balance kept by StartLottery so the pointer callback can apply
        /// them once the spin lands.
        /// </summary>
        private float _money;
        private float _total;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Order matters below: TurntableEvent(false) registers the spin-result callback before
            // any spin can start, and Refresh runs before the explicit RefreshPlayer and turntable
            // counter updates.
            ContextEntranceUtils.CanShellDestory = true;
            _isShowRedPacketRemind = false;

            // The money label is only set when the red-packet manager exists; otherwise it keeps
            // whatever text it had before.
            RedPacketManager redPacketManager = RedPacketManager.Instance;
            if (redPacketManager != null)
            {
                SetRedPacketMoney(RedPacketManager.Instance.playerMoney);
            }
            TurntableEvent(false);
            RedPacketInit();
            Refresh();
            RedPacketButtonView.Refresh(new RedPacketButtonParameter()
            {
                IsCanPlayRedPacketAnimation = false,
                IsRefreshButton = true
            });
            GameObjectHelper.SetActiveSilent(RedPacketRemind, false);
            // When IsNextVersion is true, the turntable, pass red packet, phone, activity and red
            // packet entries are all hidden; pass red packet, phone and red packet also hide when
            // Model.IsHaveADNoRed is set.
            GameObjectHelper.SetActiveSilent(Turntable.gameObject, !ConfigManager.AppInfoConfig.IsNextVersion());
            IdiomTurntableView.Init();
            GameObjectHelper.SetActiveSilent(MusicClose, !ManagerMediator.GameRecord.System.IsMusicOn);
            GameObjectHelper.SetActiveSilent(SoundEffectClose, !ManagerMediator.GameRecord.System.IsSoundEffectOn);
            GameObjectHelper.SetActiveSilent(PassRedPacket.gameObject, !ConfigManager.AppInfoConfig.IsNextVersion() && !Model.IsHaveADNoRed);
            GameObjectHelper.SetActiveSilent(Phone.gameObject, !ConfigManager.AppInfoConfig.IsNextVersion() && !Model.IsHaveADNoRed);
            RefreshPhone();
            // The beginner-guide prompt stays visible until the first-answer guide flag is
            // recorded.
            GameObjectHelper.SetActiveSilent(StartBeginnerGuid, !UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstAnswer);
            GameObjectHelper.SetActiveSilent(BuildShengJiEffect, false);
            GameObjectHelper.SetActiveSilent(PlayerShengJiEffect, false);
            GameObjectHelper.SetActiveSilent(Activity.gameObject, !ConfigManager.AppInfoConfig.IsNextVersion());
            // The ranking entry is shown only on iOS.
            GameObjectHelper.SetActiveSilent(RankingList.gameObject, NativeCodeGlobalInterface.IsIOS());

            RefreshPlayer(null);
            UpdateTurntableRemainTimes(Model.RemainTimesTurntable);

            AllSDKManager.InitSDK();
            // The showTuiaAD call is made only when GetAppIsTurn is true, and the banner ad is
            // removed on this screen in every case.
            if (ConfigManager.AppInfoConfig.GetAppIsTurn())
            {
                AllSDKManager.showTuiaAD("show");
            }
            IdiomSDKManager.removeBannerAd();

            ScrollView.Init();
            // These three start repeating timers. Each one first stops or replaces its own group,
            // so showing the view again does not stack duplicate loops.
            PlayXianYouSayAction();
            AddPlayAction();
            OpenRedPacketRemindCountDown();

            GameObjectHelper.SetActiveSilent(RedPacket, !ConfigManager.AppInfoConfig.IsNextVersion() && !Model.IsHaveADNoRed);
        }

        public void RefreshPhone()
        {
            // Returns early because these entries are hidden in this mode, so their badge needs no
            // update.
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                return;
            }
            bool isToday = ManagerMediator.SystemTimeManager.IsToday(Singleton<Activity.ActivityModel>.Instance.phoneSignMs);
            // The badge adds one free draw when the last sign time is not today. For example, 2
            // stored draws plus a sign not made today shows 3, plays the shake animation and shows
            // the red dot.
            PhoneTimes.text = (Singleton<Activity.ActivityModel>.Instance.HaveChouJiangTimes + (isToday ? 0 : 1)).ToString();
            if (Singleton<Activity.ActivityModel>.Instance.HaveChouJiangTimes > 0 || !isToday)
            {
                Phone.GetComponent<UnityEngine.Animation>().Play();
                GameObjectHelper.SetActiveSilent(PhoneRedDot, true);
                return;
            }
            // With no draws left and today already signed, the animation stops and the rotation is
            // reset to zero, so the icon does not stay frozen mid-shake.
            Phone.GetComponent<UnityEngine.Animation>().Stop();
            Phone.transform.localRotation = Quaternion.Euler(0, 0, 0);
            GameObjectHelper.SetActiveSilent(PhoneRedDot, false);
        }

        public void SetRedPacketMoney(float money)
        {
            RedPacketMoney.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, money);
        }

        /// <summary>
        /// Shows the privacy and service link bar only when Model.IsYYB is true, and opens the
        /// agreement dialog if the role has not yet agreed.
        /// </summary>
        private void SetPrivateAgreement()
        {
            bool haveLink = Model.IsYYB();
            GameObjectHelper.SetActiveSilent(PrivateService, haveLink);
            if (haveLink && !ManagerMediator.GameRecord.Role.HaveAgreement)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
                {
                    UIName = UIDefine.Name.PrivateAgreement
                });
            }
        }

        protected override void OnHide()
        {
            // Tears down everything InitAfterShow started, by the same timer key and group names,
            // so no callbacks touch this view while it is hidden.
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("RedPacketRemindCountDown");
            ManagerMediator.TaskQueueManager.StopGroup("XianYouSay");
            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(), "PlayYunAction"));
            _isShowRedPacketRemind = false;
        }


        public void Refresh()
        {
            // Refresh also reinitialises the scroll view; InitAfterShow calls it again right
            // after, so the scroll view is initialised twice on show.
            IdiomUITitleView.Refresh(this.ToString());
            RefreshPlayer(null);
            ScrollView.Init();
        }

        private void OnEnable()
        {
            // Unity calls this every time the object is enabled, so the random-reward check runs
            // again each time the main view becomes active.
            Singleton<IdiomModel>.Instance.CheckRandomReward(transform, RandomRewardTransLocation.MAINVIEW);
        }
        public void RefreshRedPacket(RedPacketButtonParameter parameter)
        {
            RedPacketButtonView.Refresh(parameter);
            // The reminder depends on the red-packet button's AD object being active, so it is
            // re-evaluated after every button refresh.
            RefreshRedPacketRemind();
        }
        public void RedPacketInit()
        {
            RedPacketButtonView.Init();
        }

        public void TurntableEvent(bool isShow)
        {
            // While the pointer is still spinning, the call does nothing: the result callback is
            // not replaced and the panel is not shown or hidden mid-spin.
            if (Pointer.Spinning)
            {
                return;
            }
            Pointer.Init(delegate (int index)
            {
                // Pointer segments are zero-based while table ids start at 1. Segment 3 reads row
                // 4, and a missing row ends the callback without re-enabling the button.
                TableTemplateZhuanPan template = ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(index + 1);
                if (template == null)
                {
                    return;
                }
                // An item id of 2 is paid out as the server red packet whose amount StartLottery
                // stored; any other item opens the reward popup with the row's item id and count.
                if (template.ItemId == 2)
                {
                    RedPacketManager.Instance.SetPlayerMoney(_total);
                    RedPacketManager.Instance.ShowHaveOpen(_money);
                }
                else
                {
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
                    {
                        UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                        ShowParams = new object[] { template.ItemId, template.Count }
                    });
                }
                RefreshTurntableState(true);
            });
            if (isShow)
            {
                // Opening the turntable also asks the red-packet manager to check its state.
                RedPacketManager.Instance.CheckRedPacket();
            }

            RefreshTurntableState(true);
            // Button state and counter text are refreshed before the turntable panel is shown or
            // hidden.
            GameObjectHelper.SetActiveSilent(IdiomTurntableView.RectTransform.gameObject, isShow);
        }

        void UpdateTurntableRemainTimes(int remainTimes)
        {
            TurntableRemainTimesInMainView.text = remainTimes.ToString();
            // The badge's parent object is hidden at zero, so the main-screen indicator vanishes
            // once all spins are used.
            GameObjectHelper.SetActiveSilent(TurntableRemainTimesInMainView.transform.parent.gameObject, remainTimes != 0);
        }

        public void PassRedPacketEvent(bool isShow)
        {
            GameObjectHelper.SetActiveSilent(PassRedPacketView, isShow);
        }

        public void StartTurntableEvent()
        {
            // Debug builds skip the video and reward the spin at once. In other builds, if no
            // video is ready, the call only asks for a reload, and the player must press again.
            if (Debug.isDebugBuild)
            {
                Reward();
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(showVideoSuccess, showVideoFail);
            }
            else
            {
                IdiomSDKManager.reloadVideo();
            }
        }
        void showVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "zhuanpan");
            Reward();
        }
        private void Reward()
        {
            // The spin is spent and saved before the outcome is chosen, so remaining spins drop
            // even if the server red-packet request later fails.
            Model.RemainTimesTurntable--;
            Model.TurntableTimes++;
            Model.SaveData();
            UpdateTurntableRemainTimes(Model.RemainTimesTurntable);
            // Every third spin goes to the server instead, but only when red cash is available.
            // For example, TurntableTimes going from 5 to 6 gives 6 % 3 == 0, which sets the wait
            // flag and IsTurnGetRed and returns; StartLottery is presumably called later with the
            // received amount.
            if (Model.TurntableTimes % 3 == 0 && RedPacketManager.Instance != null && RedPacketManager.Instance.isHaveRedCash)
            {
                Singleton<UIModel>.Instance.IsShowWaitServerResponse = true;
                Model.IsTurnGetRed = true;
                RedPacketManager.Instance.OpenRedPacket();
                return;
            }
            StartLottery();
        }

        public void StartLottery(float money = 0, float total = 0)
        {
            // N and the chosen index are passed as the first two arguments of Pointer.StartTurn,
            // and the table's row count is passed as M.
            int N = 3;
            int targetIndex = 0;

            // A zero amount means an ordinary spin, and the model picks the segment. A non-zero
            // amount comes back from a server red packet, and the segment is forced to match it.
            if (money == 0)
            {
                targetIndex = Model.GetTurntableIndex();
            }
            else
            {
                if (Model.TurntableTimes % 3 == 0)
                {
                    RedPacketManager.Instance.CheckRedPacket();
                }
                _money = money;
                _total = total;
                // For example, 0.6 lands on segment 3; 0.3 lands on segment 0 or segment 6 with
                // equal chance.
                if (money >= 0.5f)
                {
                    targetIndex = 3;
                }
                else
                {
                    targetIndex = UnityEngine.Random.Range(0f, 1f) < 0.5 ? 0 : 6;
                }
            }

            int M = ManagerMediator.DataManager.GetTableRowCount<TableTemplateZhuanPan>();
            Pointer.StartTurn(N, targetIndex, M);
            // The button is disabled for the length of the spin; the pointer callback turns it
            // back on.
            RefreshTurntableState(false);
        }
        private void RefreshTurntableState(bool isCanClick)
        {
            // The button is clickable only when the caller allows it and spins remain, so after
            // the last spin it stays disabled even when the callback re-enables it.
            RSpriteLoader.SetSprite(StartTurnIcon, isCanClick && Model.RemainTimesTurntable > 0 ? SpriteId.Image_turntable_start : SpriteId.Image_turntable_start_disable);
            StartTurnIcon.raycastTarget = isCanClick && Model.RemainTimesTurntable > 0;
            // Builds the counter by putting the Percent string, made from the remaining spins and
            // the daily maximum, into the RemainTimes string.
            LanguageManager.SetText(TurntableRemainTimes, ManagerMediator.TextDict.GetString(TextDictType.RemainTimes, new object[] { ManagerMediator.TextDict.GetString(TextDictType.Percent, new object[] { Model.RemainTimesTurntable, ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTimesTurntableEveryDay }) }));
        }
        /// <summary>
        /// The role argument is used only to choose an upgrade animation; null just redraws the
        /// current state. The promote target is always looked up again from the model.
        /// </summary>
        public void RefreshPlayer(TableTemplateRole role)
        {
            TableTemplateRole template = Model.GetYangChengTemplate();
            GameObjectHelper.SetActiveSilent(Promote.gameObject, template != null);
            GameObjectHelper.SetActiveSilent(NoEnoughTip.gameObject, template == null);
            // With nothing to promote now, the tip shows the next target. If there is no next
            // target either, both the promote button and the tip stay hidden.
            if (template == null)
            {
                template = Model.GetNextYangChengTemplate();
                if (template == null)
                {
                    GameObjectHelper.SetActiveSilent(NoEnoughTip.gameObject, false);
                }
            }

            Role = template;
            if (template != null)
            {
                if (NoEnoughTip.gameObject.activeSelf)
                {
                    // The level gap includes both ends. For example, FinishLevel 10 with Level 7
                    // shows 4; the string key depends on whether the target is player, home or
                    // another type.
                    NoEnoughTip.text = ManagerMediator.TextDict.GetString(template.Type == IdiomYangChengType.PLAYER ? TextDictType.NoEnoughTip1 : template.Type == IdiomYangChengType.HOME ? TextDictType.NoEnoughTip2 : TextDictType.NoEnoughTip3, template.FinishLevel - Model.Level + 1);
                }
                if (Promote.gameObject.activeSelf)
                {
                    PromoteText.text = ManagerMediator.TextDict.GetString(template.Type == IdiomYangChengType.PLAYER ? TextDictType.Promote1 : template.Type == IdiomYangChengType.HOME ? TextDictType.Promote2 : TextDictType.Promote3);
                }
            }
            //检测播放建筑升级动画
            if (role != null)
            {
                // A home upgrade plays the effect first and swaps the building icon only after 2.2
                // seconds, while the effect covers the building.
                if (IdiomYangChengType.HOME == role.Type)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Build);
                    GameObjectHelper.SetActiveSilent(BuildShengJiEffect, true);
                    BuildShengJiEffectSpine.Initialize(true);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        GameObjectHelper.SetActiveSilent(BuildShengJiEffect, false);
                        Model.SetYangChengIcon(BuildIcon, "Home", "Home", Model.HomeLevel);
                    }, 2.2f);
                }
                else if (IdiomYangChengType.PLAYER == role.Type)
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.LevelUp);
                    GameObjectHelper.SetActiveSilent(PlayerShengJiEffect, true);
                    PlayerShengJiEffectSpine.Initialize(true);
                    // A player upgrade hides the figure and swaps its spine and name at once. The
                    // figure returns after 2.9 seconds, and the effect turns off 0.7 seconds
                    // later, so the whole sequence runs about 3.6 seconds.
                    GameObjectHelper.SetActiveSilent(Player.gameObject, false);
                    Model.SetYangChengSpine(PlayerSpine, Model.RoleLevel);
                    PlayerName.text = TableTemplateRole.RoleLevelTemplates[Model.RoleLevel].Name;

                    ManagerMediator.TaskQueueManager.DelayAction(delegate ()
                    {
                        GameObjectHelper.SetActiveSilent(Player.gameObject, true);
                        ManagerMediator.TaskQueueManager.DelayAction(() =>
                        {
                            GameObjectHelper.SetActiveSilent(PlayerShengJiEffect, false);
                        }, 0.7f);
                    }, 2.9f);
                }
            }
            else
            {
                Model.SetYangChengIcon(BuildIcon, "Home", "Home", Model.HomeLevel);
                Model.SetYangChengSpine(PlayerSpine, Model.RoleLevel);
                PlayerName.text = TableTemplateRole.RoleLevelTemplates[Model.RoleLevel].Name;
            }

            List<TableTemplateRole> roleTemplates = TableTemplateRole.RoleTemplates[IdiomYangChengType.HOME];
            // Sorts the shared home-template list in place by level. From then on, the index
            // lookups here and in ChangeChangjing work on level order.
            roleTemplates.Sort(delegate (TableTemplateRole a, TableTemplateRole b)
           {
               return a.Level.CompareTo(b.Level);
           });
            // HomeLevel is one-based and clamped, so HomeLevel 3 uses the third-lowest home row,
            // while 0 or 1 both use the first row. Each scene uses two sprites, named ChangJingBg
            // followed by "1" and by "2".
            TableTemplateRole bgRole = roleTemplates[Mathf.Max(0, Model.HomeLevel - 1)];
            RSpriteLoader.SetSprite(Bg1, bgRole.ChangJingBg + "1");
            RSpriteLoader.SetSprite(Bg2, bgRole.ChangJingBg + "2");

            // The particle system stays hidden until its scene material has loaded. If loading
            // fails, it stays hidden and only a warning is logged.
            GameObjectHelper.SetActiveSilent(Ps.gameObject, false);
            RSimpleResourceLoader<RMaterialLoader, Material>.Load(PathUtils.CombinePath("EffectsUI/Materials", bgRole.PsIcon), delegate (bool isOk, Material obj)
            {
                if (isOk)
                {
                    Ps.transform.GetComponent<Renderer>().material = obj;
                    GameObjectHelper.SetActiveSilent(Ps.gameObject, true);
                }
                else
                {
                    LogManager.LogWarning("load main ps error");
                }
            });
        }
        void SetGuang()
        {
            // Glow starts at role level 21, and each further two levels lights one more element.
            // Level 21 gives (0)/2 = 0, so only index 0 is lit; level 24 gives 3/2 = 1, so indices
            // 0 and 1 are lit.
            GameObjectHelper.SetActiveSilent(PlayerGuang, Model.RoleLevel >= 21);
            if (Model.RoleLevel < 21)
            {
                return;
            }
            for (int i = 0; i < PlayerGuangs.Length; i++)
            {
                GameObjectHelper.SetActiveSilent(PlayerGuangs[i], (Model.RoleLevel - 21) / 2 >= i);
            }
        }

        public void ChangeChangjing(TableTemplateRole role)
        {
            if (role != null)
            {
                // A home upgrade gets the cloud transition only if its scene background differs
                // from the entry before it. The first entry compares with itself, and an entry not
                // found gives IndexOf -1, which clamps to 0; so neither case triggers the
                // transition.
                if (role.Type == IdiomYangChengType.HOME)
                {
                    List<TableTemplateRole> roleTemplates = TableTemplateRole.RoleTemplates[role.Type];
                    int index = roleTemplates.IndexOf(role);
                    TableTemplateRole preRole = roleTemplates[Mathf.Max(0, index - 1)];
                    if (role.ChangJingBg != preRole.ChangJingBg)
                    {
                        ChangeChangjingEffect(role);
                        return;
                    }
                }
                RefreshPlayer(role);
            }
        }
        private void ChangeChangjingEffect(TableTemplateRole role)
        {
            // Queues the cloud effect, then the redraw, with the times 0.6 and 1.4 on those steps,
            // so the scene swaps while the clouds cover it; the delegate given to Start destroys
            // the effect.
            ManagerMediator.TaskQueueManager.Create(this.ToString()).AddTaskQueue(delegate ()
            {
                ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.IdiomYunMove).Play(delegate (GameObject viewGameObject)
                {

                });
            }, 0.6f).AddTaskQueue(delegate ()
            {
                RefreshPlayer(role);
            }, 1.4f).Start(delegate ()
            {
                ManagerMediator.UIDynamicEffectManager.Destroy(UIDynamicEffectName.IdiomYunMove);
            });
        }


        private void AddPlayAction()
        {
            GameObjectHelper.SetActiveSilent(Yun1.gameObject, false);
            GameObjectHelper.SetActiveSilent(Yun2.gameObject, false);
            // The group name joins UIName with PlayYunAction, the same name OnHide stops, so old
            // cloud loops are cleared before new ones start.
            ManagerMediator.TaskQueueManager.StopGroup(StringUtils.LinkText(UIName.ToString(), "PlayYunAction"));

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                ManagerMediator.TaskQueueManager.LoopAction(() =>
                {
                    // Random.Range with integer bounds excludes the maximum, so each pass picks
                    // one of Image_yun1 to Image_yun3.
                    RSpriteLoader.SetSprite(Yun1Icon, "Image_yun" + (UnityEngine.Random.Range(1, 4)), true);
                    MoveYun(Yun1, Yun1Pos1.localPosition, Yun1Pos2.localPosition);
                }, () => UnityEngine.Random.Range(10f, 15f), true, StringUtils.LinkText(UIName.ToString(), "PlayYunAction"));
            }, UnityEngine.Random.Range(3f, 6f), StringUtils.LinkText(UIName.ToString(), "PlayYunAction"));

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                ManagerMediator.TaskQueueManager.LoopAction(() =>
                {
                    RSpriteLoader.SetSprite(Yun2Icon, "Image_yun" + (UnityEngine.Random.Range(1, 4)), true);
                    MoveYun(Yun2, Yun2Pos1.localPosition, Yun2Pos2.localPosition);
                }, () => UnityEngine.Random.Range(8f, 17f), true, StringUtils.LinkText(UIName.ToString(), "PlayYunAction"));
            }, UnityEngine.Random.Range(2f, 7f), StringUtils.LinkText(UIName.ToString(), "PlayYunAction"));
        }

        public void MoveYun(Tween tween, Vector3 startPos, Vector3 endPos)
        {
            // Any running move is killed first, so a new loop pass restarts the cloud from
            // startPos instead of stacking two moves; each crossing takes 7 to 10 seconds.
            tween.KillActing();
            GameObjectHelper.SetActiveSilent(tween.gameObject, true);
            tween.ActingType = ActingType.RectPosition;
            tween.TweenData.Time = UnityEngine.Random.Range(7f, 10f);
            tween.TweenData.From = startPos;
            tween.TweenData.To = endPos;
            tween.PerformActing();
            // The cloud hides itself when its tween stops, which is why AddPlayAction can start it
            // hidden.
            tween.OnStop.AddListener(() =>
            {
                GameObjectHelper.SetActiveSilent(tween.gameObject, false);
            });
        }
        void showVideoFail()
        {

        }


        private void PlayXianYouSayAction()
        {
            // Chat lines first refresh 3 to 6 seconds after show, then every 8 to 10 seconds,
            // under the XianYouSay group that OnHide stops.
            ManagerMediator.TaskQueueManager.StopGroup("XianYouSay");
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                ManagerMediator.TaskQueueManager.LoopAction(() =>
                {
                    ScrollView.RefreshXianYou();
                }, () => UnityEngine.Random.Range(8f, 10f), false, "XianYouSay");
            }, UnityEngine.Random.Range(3f, 6f), "XianYouSay");
        }

        public void OpenRedPacketRemindCountDown()
        {
            // The callback receives the remaining time; the reminder flag is set only once it
            // reaches zero, 15 seconds after the countdown starts.
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("RedPacketRemindCountDown", 15f, delegate (int pTime)
            {
                if (pTime <= 0)
                {
                    _isShowRedPacketRemind = true;
                    RefreshRedPacketRemind();
                }
            });
        }

        public void RefreshRedPacketRemind()
        {
            // The reminder shows only after the countdown has run out and while the parent of the
            // button view's GetAD object is active.
            GameObjectHelper.SetActiveSilent(RedPacketRemind, _isShowRedPacketRemind && RedPacketButtonView.GetAD.transform.parent.gameObject.activeSelf);
        }

        public void OpenPrivateUrl()
        {
            // Opens a fixed privacy page in the system browser through Application.OpenURL.
            Application.OpenURL("https://cdn.gamesite.example/notice/private.html");
        }

        public void OpenServiceUrl()
        {
            // Opens a fixed service-terms page in the system browser through Application.OpenURL.
            Application.OpenURL("https://cdn.gamesite.example/notice/service.html");
        }
    }
}
