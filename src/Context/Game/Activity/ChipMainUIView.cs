/*
 * Drives an activity panel for collecting chips. It has a daily sign-in row, a phone-chip progress
 * bar, a red-packet chip progress bar, an eight-slot lottery wheel, and counters for extra draws
 * earned by watching videos or opening red packets. InitAfterShow caches the constants config,
 * sizes the scroll content, fills slots from table templates and refreshes every section. Sign-in
 * and draws are requested through ChipHandleMessage, and StartLottery spins the wheel from a
 * GCPhoneDraw result; the wheel callback then credits chips and redraws progress. Video-gated
 * actions skip the video in debug builds; otherwise they show the video if one is ready, or reload
 * it.
 */
using com.bribevex.Common;
using com.bribevex.nativecode;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using System;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

namespace com.bribevex.Context.Game.Activity
{
    public class ChipMainUIView : ActivityBaseUIView
    {
        private GameConstantsConfig _config;
        [AutoUIInject("Panel/Close")] public EventTriggerListener Quit;

        #region 页面1

        [AutoUIInject("Panel/PhoneChip/GuiZe")]
        public EventTriggerListener GuiZe;

        [AutoUIInject("Panel/PhoneChip/Address")]
        public EventTriggerListener Address;

        [AutoUIInject("Panel/PhoneChip/DuiHuan")]
        public EventTriggerListener DuiHuan;

        [AutoUIInject("Panel/PhoneChip/Progress/Text")]
        public Text ProgressText;

        [AutoUIInject("Panel/PhoneChip/Progress/ProgressBg/Mask")]
        public RectTransform Progress;

        /// <summary>
        /// Width of the phone-chip progress mask, passed to SetProgress together with the chip
        /// count and the exchange maximum.
        /// </summary>
        private float _phoneProgressWidth = 318f;

        [AutoUIInject("Panel/Activity/Viewport/Content")]
        public RectTransform Content;

        /// <summary>
        /// Indexed by sign-in template id minus one, in step with DailySignIcons and
        /// DailySignNames.
        /// </summary>
        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/Matters/Matter?/Select", 0, 7)]
        public GameObject[] DailySignSelects;

        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/Matters/Matter?/Icon", 0, 7)]
        public Image[] DailySignIcons;

        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/Matters/Matter?/Name/Value", 0, 7)]
        public Text[] DailySignNames;

        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/QianDao")]
        public EventTriggerListener DailySignQianDao;

        [AutoUIInject("Panel/Activity/Viewport/Content/DailySign/YiQianDao")]
        public GameObject YiQianDao;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/ShiPin/Text")]
        public Text ShiPinDesc;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/ShiPin/YiWanCheng")]
        public GameObject ShiPinYiWanCheng;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/ShiPin/Video")]
        public EventTriggerListener ShiPinVideo;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/Red/Text")]
        public Text RedDesc;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/Red/YiWanCheng")]
        public GameObject YiWanCheng;

        [AutoUIInject("Panel/Activity/Viewport/Content/MoreChouJiang/Red/WeiWanCheng")]
        public GameObject WeiWanCheng;


        [AutoUIInject("Panel/Activity/Viewport/Content/RedChip")]
        public RectTransform RedChip;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/StartTurn")]
        public EventTriggerListener StartTurn;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/Matters")]
        public LotteryControl Pointer;

        /// <summary>
        /// Indexed by draw-show template id minus one; the wheel callback also looks up the row at
        /// index + 1.
        /// </summary>
        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/Matters/MatterIconView?/Icon", 0, 8)]
        public Image[] Icons;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/Matters/MatterIconView?/Name/Value", 0, 8)]
        public Text[] Names;

        [AutoUIInject("Panel/Activity/Viewport/Content/Lottery/StartTurn/Value")]
        public Text TurnNums;

        [AutoUIInject("Panel/Activity/Viewport/Content/RedChip/Progress/Text")]
        public Text RedChipProgressText;

        [AutoUIInject("Panel/Activity/Viewport/Content/RedChip/Progress/ProgressBg/Mask")]
        public RectTransform RedChipProgress;

        private float _redProgressWidth = 480f;

        [AutoUIInject("Panel/Activity/Viewport/Content/RedChip/DuiHuan")]
        public EventTriggerListener RedDuiHuan;

        #endregion

        // 攻略按钮弹出框
        [AutoUIInject("GongLue")]
        public GameObject GongLue;

        [AutoUIInject("GongLue/Panel/Close")] public EventTriggerListener GongLueClose;

        // 填写充话费卡密窗口
        [AutoUIInject("FillInfo")] public ChipFillInfoElementView ChipFillInfo;

        // 填写兑换信息窗口
        [AutoUIInject("SubInfo")] public ChipSubInfoElementView ChipSubInfo;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Config is cached first because every refresh call below reads it; the refresh
            // methods need InitAfterShow to have run before they are called.
            _config = ManagerMediator.DataManager.ConfigManager.GameConstantsConfig;
            // Content height is the red-chip block's height plus the absolute value of its y
            // offset plus 20 padding; for example, height 300 at y -900 gives 1220.
            var height = RedChip.sizeDelta.y + Math.Abs(RedChip.anchoredPosition.y) + 20f;
            Content.sizeDelta = new Vector2(Content.sizeDelta.x, height);

            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplatePhoneSign>(tableRow =>
            {
                // Template ids start at 1, so id 1 fills slot 0; an id above the array length
                // would throw.
                var index = tableRow.TemplateId - 1;
                DailySignSelects[index].SetActiveSilent(false);
                DailySignIcons[index].SetSprite(tableRow.Icon);
                DailySignNames[index].SetText(tableRow.Desc.ToString());
            });

            // Passing true sets up the wheel callback and red-chip progress; false would close
            // this UI instead.
            TurntableEvent(true);

            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplatePhoneDrawShow>(tableRow =>
            {
                var index = tableRow.TemplateId - 1;
                Icons[index].SetSprite(tableRow.Icon);
                Names[index].SetText(tableRow.Name.ToString());
            });

            RefreshDaily();

            GongLue.SetActiveSilent(false);

            RefreshMoreChouJiang();

            // ChipSubInfo.Init hides its window; the window is shown again only by Refresh.
            ChipFillInfo.Init();
            ChipSubInfo.Init();
        }

        #region 每日签到

        public void RefreshDaily(int index = -1)
        {
            // phoneSignDay counts the signed days. An index of -1 redraws every slot; any other
            // value redraws only that slot.
            var value = Model.phoneSignDay;
            if (index == -1)
            {
                for (var i = 0; i < DailySignIcons.Length; i++)
                {
                    SetDaily(i, value);
                }
            }
            else
            {
                SetDaily(index, value);
            }

            // Whether today is signed is judged from the stored sign time; it toggles between the
            // signed marker and the sign button.
            var isSign = ManagerMediator.SystemTimeManager.IsToday(Model.phoneSignMs);
            YiQianDao.SetActiveSilent(isSign);
            DailySignQianDao.gameObject.SetActiveSilent(!isSign);

            RefreshPhone();

            // Two other views are signalled so their chip displays can refresh as well.
            Singleton<Idiom.IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankRefreshChipSignal
                .Dispatch();
            Singleton<Idiom.IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainRefreshChipSignal.Dispatch();
        }

        public void RefreshPhone()
        {
            ProgressText.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneProgressExchangeDes, Model.PhoneChip,
                _config.PHONE_FRAGMENT_EXCHANGE_MAX_NUM);
            Progress.SetProgress(Model.PhoneChip, _config.PHONE_FRAGMENT_EXCHANGE_MAX_NUM, _phoneProgressWidth);
        }

        private void SetDaily(int index, int signDay)
        {
            // A slot is greyed when its index is below the signed-day count. With signDay 3, slots
            // 0 to 2 are grey and show the received title, and slot 3 shows its description.
            var gray = index < signDay;
            var tableRow = ManagerMediator.DataManager.GetTableData<TableTemplatePhoneSign>(index + 1);
            DailySignSelects[index].SetActiveSilent(gray);
            DailySignIcons[index].MakeGrey(gray);

            DailySignNames[index].text =
                gray ? ManagerMediator.TextDict.GetString(TextDictType.PhoneReceivedTitle) : tableRow.Desc;
        }

        #endregion

        #region 更多抽奖

        /// <summary>
        /// 大转盘
        /// </summary>
        public void TurntableEvent(bool isShow)
        {
            // Ignored while the wheel is spinning, so the callback is never replaced mid-spin.
            if (Pointer.Spinning) return;
            if (isShow)
            {
                // The 8 matches the eight slots. The callback reads the reward amount from _count,
                // which StartLottery sets before the spin.
                Pointer.Init(8, index =>
                {
                    var show = ManagerMediator.DataManager.GetTableData<TableTemplatePhoneDrawShow>(index + 1);
                    // A slot with no show row gives no popup and skips the refreshes below.
                    if (show == null) return;
                    Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                    {
                        UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                        ShowParams = new object[] {show.ItemType, (float) _count}
                    });
                    // Only the two chip types are added to the model here; other reward types only
                    // show the popup.
                    if (show.ItemType == ItemType.RED_PACK_CHIP || show.ItemType == ItemType.PHONE_CHIP)
                    {
                        Model.AddItem(show.ItemType, _count);
                        if (show.ItemType == ItemType.PHONE_CHIP)
                        {
                            RefreshPhone();
                        }
                    }

                    RefreshTurnNums();
                    RefreshRedChipProgress();
                });
                RefreshRedChipProgress();
            }
            else
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            }
        }

        private void RefreshRedChipProgress()
        {
            RedChipProgressText.text = ManagerMediator.TextDict.GetString(TextDictType.Percent, Model.RedChip,
                _config.RED_PACKET_FRAGMENT_EXCHANGE_MAX_NUM);
            RedChipProgress.SetProgress(Model.RedChip, _config.RED_PACKET_FRAGMENT_EXCHANGE_MAX_NUM, _redProgressWidth);
        }


        public void StartTurntableEvent()
        {
            // Taps during a spin are ignored, so a second draw cannot start over a running one.
            if (Pointer.Spinning) return;

            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

            // 首先使用免费的
            if (Model.HaveChouJiangTimes > 0)
            {
                // The wheel is not spun here; StartLottery spins it from a GCPhoneDraw result.
                ChipHandleMessage.SendPhoneDrawMsg(Singleton<Idiom.IdiomModel>.Instance.Level);
                return;
            }

            // 如果有视频抽奖机会
            if (Model.IsHaveVideoCount())
            {
                // Debug builds grant the video draw without showing a video.
                if (NativeCodeGlobalInterface.IsDebug())
                {
                    ShowVideoChouJiang();
                    return;
                }

                if (ChannelSDK.IdiomSDKManager.isVideoReady())
                {
                    ChannelSDK.IdiomSDKManager.showVideo(ShowVideoChouJiang, ShowVideoFail);
                }
                else
                {
                    // When no video is ready, a reload is started and nothing else happens, so the
                    // player must tap again.
                    ChannelSDK.IdiomSDKManager.reloadVideo();
                }

                return;
            }

            // Reached only when there are no free draws and no video chances left.
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(
                ManagerMediator.TextDict.GetString(TextDictType.PhoneNotLuckNumDes));
        }

        public void ShowVideoChouJiang()
        {
            ChannelSDK.AllSDKManager.RewardReport("rewardSuccess", "choujiang");
            ShowVideoChouJiangReward();
        }

        public void ShowVideoChouJiangReward()
        {
            // Requests a draw, then counts the watched video, stamps the draw time with server
            // time and saves before recomputing the draw numbers and the video task text.
            ChipHandleMessage.SendPhoneDrawMsg(Singleton<Idiom.IdiomModel>.Instance.Level);
            Model.ShowVideoCount++;
            Model.LastGetChouJiangTime = ManagerMediator.SystemTimeManager.ServerTime;
            Model.SaveData();
            Model.SetChouJiangNums();
            RefreshShiPin();
        }

        public void Test()
        {
            var type = 3;
            var index = 6;
            _count = 5;
            Pointer.StartTurn(type, index);
        }

        private int _count;

        /// <summary>
        /// 开始抽奖，转动！
        /// </summary>
        /// <param name="gcPhoneDraw"></param>
        public void StartLottery(GCPhoneDraw gcPhoneDraw)
        {
            // The draw time is saved before the spin. pos is 1-based, so pos 1 lands on slot 0.
            Model.LastGetChouJiangTime = ManagerMediator.SystemTimeManager.ServerTime;
            Model.SaveData();

            var type = 3;
            var index = gcPhoneDraw.pos - 1;
            // _count is held for the wheel callback, which shows this amount and adds it to the
            // model.
            _count = gcPhoneDraw.rewardNum;
            Pointer.StartTurn(type, index);
        }

        private void ShowVideoFail()
        {
        }

        #endregion

        #region 每日签到

        public void DailySignQianDaoEvent()
        {
            // 观看视频签到
            if (NativeCodeGlobalInterface.IsDebug())
            {
                DailySignReward();
                return;
            }

            if (ChannelSDK.IdiomSDKManager.isVideoReady())
            {
                ChannelSDK.IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                ChannelSDK.IdiomSDKManager.reloadVideo();
            }
        }

        private void ShowVideoSuccess()
        {
            ChannelSDK.AllSDKManager.RewardReport("rewardSuccess", "chip_daily");
            DailySignReward();
        }

        private void DailySignReward()
        {
            // Signing is requested with the current level from IdiomModel.
            ChipHandleMessage.SendPhoneSignMsg(Singleton<Idiom.IdiomModel>.Instance.Level);
        }

        #endregion

        #region 更多抽奖

        public void RefreshTurnNums()
        {
            // Max clamps a negative count to 0 for display.
            TurnNums.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneResidueDegreeTitle,
                Math.Max(0, Model.HaveChouJiangTimes));

            if (Model.HaveChouJiangTimes > 0)
            {
                StartTurn.GetComponent<Animation>().Play();
            }
            else if (Model.IsHaveVideoCount())
            {
                // With no free draws but video chances left, the button keeps animating and the
                // text switches to the video prompt.
                StartTurn.GetComponent<Animation>().Play();
                TurnNums.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneVideoLuckTitle);
            }
            else
            {
                // Stopping the animation can leave the button at any scale, so the scale is reset
                // to 1.
                StartTurn.GetComponent<Animation>().Stop();
                StartTurn.transform.localScale = Vector3.one;
            }
        }

        public void RefreshMoreChouJiang()
        {
            RefreshShiPin();
            RefreshOpenRed();
            RefreshTurnNums();
        }

        public void RefreshShiPin()
        {
            ShiPinDesc.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneVideoTaskDes, Model.ShowVideoCount,
                _config.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX);
            // Done once the watched-video count reaches the daily max; for example, a max of 5
            // with 5 watched hides the video button and shows the finished marker.
            var isOver = _config.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX <= Model.ShowVideoCount;
            ShiPinVideo.gameObject.SetActiveSilent(!isOver);
            ShiPinYiWanCheng.gameObject.SetActiveSilent(isOver);
        }

        public void RefreshOpenRed()
        {
            // Earned chances are whole batches of opened red packets, capped at the daily max.
            // With 3 packets per chance, 10 opened and a cap of 2, 10 / 3 = 3 is shown as 2.
            RedDesc.text = ManagerMediator.TextDict.GetString(TextDictType.PhoneOpenRedPacketNumTaskDes,
                _config.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM,
                Math.Min(Model.OpenRedPacketCount / _config.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM,
                    _config.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX),
                _config.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX);
            var isOver = Model.OpenRedPacketCount / _config.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM >=
                         _config.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX;
            YiWanCheng.SetActiveSilent(isOver);
            WeiWanCheng.SetActiveSilent(!isOver);
        }

        public void MoreChouJiangVideoEvent()
        {
            if (NativeCodeGlobalInterface.IsDebug())
            {
                MoreChouJiangReward();
                return;
            }

            if (ChannelSDK.IdiomSDKManager.isVideoReady())
            {
                ChannelSDK.IdiomSDKManager.showVideo(MoreChouJiangShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                ChannelSDK.IdiomSDKManager.reloadVideo();
            }
        }

        public void MoreChouJiangShowVideoSuccess()
        {
            ChannelSDK.AllSDKManager.RewardReport("rewardSuccess", "choujiang");
            MoreChouJiangReward();
        }

        public void MoreChouJiangReward()
        {
            // Unlike ShowVideoChouJiangReward, no draw is requested; only the video count, draw
            // time and saved data change before the counts are redrawn.
            Model.ShowVideoCount++;
            Model.LastGetChouJiangTime = ManagerMediator.SystemTimeManager.ServerTime;
            Model.SaveData();
            Model.SetChouJiangNums();
            RefreshShiPin();
            RefreshTurnNums();
        }

        #endregion

        /// <summary>
        /// 充值小票界面
        /// </summary>
        /// <param name="gcPhoneAddress"></param>
        public void OpenSubInfo(GCPhoneAddress gcPhoneAddress)
        {
            // Hides the fill-in window, takes the updated phone-chip count from the reply, redraws
            // the phone progress and opens the order details.
            ChipFillInfo.Transform.gameObject.SetActiveSilent(false);
            Model.PhoneChip = gcPhoneAddress.phoneChip;
            RefreshPhone();
            ChipSubInfo.Refresh(gcPhoneAddress);
        }
    }

    /// <summary>
    /// Sub-window showing an order's address and id. It starts hidden through Init and is shown by
    /// Refresh.
    /// </summary>
    public class ChipSubInfoElementView : UIElementView
    {
        [AutoUIInject("SubInfo/Id")] public InputField Id;

        [AutoUIInject("SubInfo/Acount")] public InputField Acount;

        [AutoUIInject("SubInfo/Close")] public EventTriggerListener SubInfoClose;

        public ChipSubInfoElementView(Transform elementViewTransform,
            EventTriggerListener.PointerDelegate onClickDelegate) :
            base(elementViewTransform, onClickDelegate)
        {
        }

        public void Init()
        {
            Transform.gameObject.SetActiveSilent(false);
        }

        public void Refresh(GCPhoneAddress gcPhoneAddress)
        {
            Transform.gameObject.SetActiveSilent(true);

            Acount.text = gcPhoneAddress.address;
            // The shown id joins the order id and the player id with an underscore; for example,
            // order 42 and player 7 give 42_7.
            Id.text = gcPhoneAddress.orderId + "_" + RedPacketManager.playerId;

            // Saves the shared ActivityModel after the details are shown.
            Singleton<ActivityModel>.Instance.SaveData();
        }
    }
}
