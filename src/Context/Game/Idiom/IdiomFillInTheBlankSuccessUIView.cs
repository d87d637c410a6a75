/*
 * Drives the screen shown after a fill-in-the-blank idiom level is cleared, in two modes chosen by
 * IsMain. The main-line mode grants and animates a currency reward, previews the next unlock and
 * leads to the next level; the other mode shows the challenge time, a box or word reward, and a
 * video-gated continue. InitAfterShow reads the level data and the mode from ShowParams on a first
 * open and from StateKeepParam on a back-open, and rewards are only started on a first open.
 * Reward sequences run on TaskQueueManager delays, and the named groups "ShowRewardYuanBao" and
 * "PlayYuanBao" let CloseRewardYuanBaoEvent and OnHide stop pending steps. Advancing goes through
 * showAdEnd, which passes -1 to SetTiLi, then closes this view and dispatches refresh and
 * next-level signals after a 1.1-second delay.
 */
namespace com.bribevex.Context.Game.Idiom
{
    using UnityEngine;
    using UnityEngine.UI;
    using com.bribevex.Common;
    using com.bribevex.Context.UI;
    using com.bribevex.SDK;
    using com.bribevex.SDK.UI;
    using com.bribevex.ChannelSDK;
    using Spine.Unity;
    using DG.Tweening;

    public class IdiomFillInTheBlankSuccessUIView : IdiomBaseUIView
    {
        [AutoUIInject("Home")]
        public EventTriggerListener Home;
        [AutoUIInject("NextLevel")]
        public EventTriggerListener NextLevel;
        /// <summary>
        /// Target end point of the ConsumeTiLi effect that showAdEnd plays from the title bar's
        /// TiLi icon.
        /// </summary>
        [AutoUIInject("NextLevel/Icon")]
        public Transform NextLevelIcon;

        /// <summary>
        /// Moved vertically by InitAfterShow: to y = -347 in main mode and to y = -225 in the other
        /// mode.
        /// </summary>
        [AutoUIInject("IdiomsScrollView")]
        public IdiomScrollView IdiomView;
        [AutoUIInject("Title/Main")]
        public GameObject TitleMain;
        [AutoUIInject("Title/TiaoZhan")]
        public GameObject TitleTiaoZhan;
        [AutoUIInject("Title/Main/Level")]
        public Text Level;

        [AutoUIInject("TiaoZhan")]
        public GameObject TiaoZhan;
        [AutoUIInject("TiaoZhan/TiaoZhanTime/Value")]
        public Text TiaoZhanTime;

        /// <summary>
        /// Shown only in the non-main mode, and only when TiaoZhanRewardEffect finds the recorded
        /// time at or under 60.
        /// </summary>
        [AutoUIInject("TiaoZhan/Reward")]
        public GameObject Reward;
        /// <summary>
        /// Shares its injection path with RewardIcon: the tween scales the icon while RewardIcon
        /// swaps its closed and open sprites.
        /// </summary>
        [AutoUIInject("TiaoZhan/Reward/Icon")]
        public com.bribevex.SDK.Tween RewardTween;
        [AutoUIInject("TiaoZhan/Reward/Icon")]
        public Image RewardIcon;

        [AutoUIInject("TiaoZhan/Continue")]
        public EventTriggerListener Continue;
        [AutoUIInject("TiaoZhan/Finish")]
        public EventTriggerListener Finish;

        [AutoUIInject("Tip")]
        public Image Tip;

        [AutoUIInject("IdiomUITitleElementView")]
        public IdiomUITitleElementView IdiomUITitleView;

        [AutoUIInject("OpenPreviewView")]
        public GameObject OpenPreviewView;
        [AutoUIInject("OpenPreviewView/Slider")]
        public Slider Slider;
        private static TextDictType[] _yangChengTextDictTypes = new TextDictType[]
        {
            TextDictType.XiuWei,
            TextDictType.XianJing,
            TextDictType.XunXian,
        };
        /// <summary>
        /// Indexed by (int)tableTemplateRole.Type in RefreshOpenPreviewView, so with three entries
        /// the type cast must fall in 0..2.
        /// </summary>
        private static TextDictType[] _textDictTypes = new TextDictType[]
        {
            TextDictType.NoEnoughTiShengXiuWei,
            TextDictType.NoEnoughTiShengJingJie,
            TextDictType.NoEnoughXunXian,
        };
        [AutoUIInject("OpenPreviewView/Hint")]
        public Text Hint;

        /// <summary>
        /// One slot of the unlock preview, showing a role's icon and the level count at which it
        /// finishes.
        /// </summary>
        public class OpenPreviewLevelElementView : UIElementView
        {
            [AutoUIInject("Icon")]
            public Image Icon;
            [AutoUIInject("Level")]
            public Text Level;

            public OpenPreviewLevelElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
            {
            }

            public void Init(int id)
            {
                // RefreshOpenPreviewView passes -1 when no further role row exists, which hides
                // the slot.
                if (id == -1)
                {
                    GameObjectHelper.SetActiveSilent(RectTransform.gameObject, false);
                    return;
                }

                var tableData = ManagerMediator.DataManager.GetTableData<TableTemplateRole>(id);
                // An id with no table row also hides the slot instead of showing stale content.
                GameObjectHelper.SetActiveSilent(RectTransform.gameObject, tableData != null);
                if (tableData == null) return;

                LanguageManager.SetText(Level, ManagerMediator.TextDict.GetString(TextDictType.LevelCount, tableData.FinishLevel));
                // _spriteIds is indexed by the role type cast to int; with three entries only
                // types 0..2 map to a sprite.
                RSpriteLoader.SetSprite(Icon, _spriteIds[(int)tableData.Type], false);
            }

            private static SpriteId[] _spriteIds = new SpriteId[]
            {
                SpriteId.Image_JieSuan_RenShengJi,
                SpriteId.Image_JieSuan_FangShengJi,
                SpriteId.Image_JieSuan_XunXian,
            };
        }
        /// <summary>
        /// RefreshOpenPreviewView uses exactly two slots, [0] and [1], from this array.
        /// </summary>
        [AutoUIInject("OpenPreviewView/NextLevel?", 1,
            2)]
        public OpenPreviewLevelElementView[] OpenPreviewLevelViews;

        [AutoUIInject("Mask")]
        public GameObject Mask;
        [AutoUIInject("IdiomExplainMask")]
        public GameObject IdiomExplainMask;
        [AutoUIInject("PromotePopup")]
        public GameObject PromotePopup;
        [AutoUIInject("PromotePopup/IconPlayer")]
        public GameObject PromotePopupPlayer;
        [AutoUIInject("PromotePopup/IconPlayer/Player")]
        public SkeletonGraphic PromotePopupPlayerSpine;
        [AutoUIInject("PromotePopup/IconHome")]
        public Image PromotePopupIconHome;
        [AutoUIInject("PromotePopup/IconTankeCard")]
        public Image PromotePopupIconTankeCard;
        [AutoUIInject("PromotePopup/Sure")]
        public EventTriggerListener PromotePopupSure;
        [AutoUIInject("PromotePopup/Cancel")]
        public EventTriggerListener PromotePopupCancel;
        [AutoUIInject("PromotePopup/Hint")]
        public Text PromotePopupHint;
        [AutoUIInject("IdiomExplain")]
        public IdiomExplainElementView IdiomExplainView;

        [AutoUIInject("Reward/Panel")]
        public GameObject RewardYuanBao;
        [AutoUIInject("Reward")]
        public Transform RewardPanel;
        [AutoUIInject("Reward/Panel/Icon")]
        public Transform RewardYuanBaoIcon;
        [AutoUIInject("RewardMask")]
        public EventTriggerListener CloseRewardYuanBao;
        [AutoUIInject("Reward/Panel/Value")]
        public Text RewardYuanBaoNums;
        [AutoUIInject("Reward/Panel/Spine")]
        public SkeletonGraphic RewardSpine;
        /// <summary>
        /// Selects main-line mode; kept in StateKeepParam slot 1 so a back-open restores the same
        /// mode.
        /// </summary>
        public bool IsMain;

        [HotFix]
        protected override void InitAfterShow()
        {
            // ShowNative(300) is passed a fixed argument here; OnHide cleans up and reloads the
            // native ad afterwards.
            base.InitAfterShow();
            ManagerMediator.AudioManager.PlayAudio(AudioId.PassLevelFirwords);
            Model.ShowNative(300);

            IdiomData data;
            // A first open takes data and mode from ShowParams and copies them into StateKeepParam
            // slots 0 and 1; a back-open reads those slots, so the view rebuilds from the saved
            // state.
            if (!IsBackOpen)
            {
                data = ShowParams.GetParam<IdiomData>(0);
                StateKeepParam.SetParam(0, data);
                IsMain = ShowParams.GetParam<bool>(1, defalutValue: false);
                StateKeepParam.SetParam(1, IsMain);
            }
            else
            {
                data = StateKeepParam.GetParam<IdiomData>(0);
                IsMain = StateKeepParam.GetParam<bool>(1, defalutValue: false);
            }

            Refresh();

            // Overlays and popups start hidden; RefreshTip later turns on PromotePopup and Mask
            // when a new promotion applies.
            GameObjectHelper.SetActiveSilent(IdiomExplainView.RectTransform.gameObject, false);
            GameObjectHelper.SetActiveSilent(PromotePopup, false);
            GameObjectHelper.SetActiveSilent(Mask, false);
            GameObjectHelper.SetActiveSilent(IdiomExplainMask, false);
            IdiomView.Init(this, data, 0);

            IdiomSDKManager.removeBannerAd();

            // The preview, next-level button and tip belong to main mode; the challenge block and
            // its title to the other mode.
            GameObjectHelper.SetActiveSilent(OpenPreviewView, IsMain);
            GameObjectHelper.SetActiveSilent(NextLevel.gameObject, IsMain);
            GameObjectHelper.SetActiveSilent(Tip.gameObject, IsMain);

            GameObjectHelper.SetActiveSilent(TiaoZhan, !IsMain);
            GameObjectHelper.SetActiveSilent(TitleMain.gameObject, IsMain);
            GameObjectHelper.SetActiveSilent(TitleTiaoZhan.gameObject, !IsMain);

            // The currency reward panel and its closing mask stay hidden unless ShowRewardYuanBao
            // opens them.
            GameObjectHelper.SetActiveSilent(RewardPanel.gameObject, false);
            GameObjectHelper.SetActiveSilent(CloseRewardYuanBao.gameObject, false);

            if (IsMain)
            {
                IdiomView.RectTransform.anchoredPosition = new Vector2(IdiomView.Transform.localPosition.x, -347f);

                // Granting only on a first open keeps a back-open from adding the currency twice;
                // the amount scales with the number of idioms in the level.
                if (!IsBackOpen)
                    ShowRewardYuanBao(data.Idioms.Count);
                RefreshOpenPreviewView();
                // Shows Model.Level - 1, the same progress value RefreshOpenPreviewView compares
                // against FinishLevel.
                Level.text = ManagerMediator.TextDict.GetString(TextDictType.LevelCount, Model.Level - 1);
            }
            else
            {
                GameObjectHelper.SetActiveSilent(Reward.gameObject, false);
                // Exactly one of Continue and Finish is visible: Continue while fewer than 3
                // challenges are recorded, Finish from 3 on.
                GameObjectHelper.SetActiveSilent(Continue.gameObject, Model.IdiomActivity.TiaoZhanTimes < 3);
                GameObjectHelper.SetActiveSilent(Finish.gameObject, Model.IdiomActivity.TiaoZhanTimes >= 3);
                IdiomView.RectTransform.anchoredPosition = new Vector2(IdiomView.Transform.localPosition.x, -225f);

                TiaoZhanTime.text = ManagerMediator.TextDict.GetString(TextDictType.IdiomTiaoZhanTime,
                    SystemTimeManager.GetTimeHourMinuteSecondFormat(
                        Model.IdiomActivity.TiaoZhanUseTimeXianShi
                        ));

                // Like the currency reward, the box or word reward only starts on a first open,
                // half a second after showing.
                if (!IsBackOpen)
                    ManagerMediator.TaskQueueManager.DelayAction((System.Action)(() =>
                    {
                        TiaoZhanRewardEffect();
                    }), 0.5f);
            }

        }
        //刷新头信息
        [HotFix]
        public void Refresh()
        {
            // Passes this view's ToString() to the title element's Refresh.
            IdiomUITitleView.Refresh(this.ToString());
        }

        [HotFix]
        public void RefreshTip()
        {
            // Called once the currency reward closes, whether by the 2-second timer or by tapping
            // the mask. The Tip shows whenever a template exists, but the popup only opens for a
            // TemplateId above the saved PromotePopupId. Example: saved 5, template 5 returns
            // early with no sprite change; template 6 saves 6 and opens the popup.
            var yangChengTemplate = Model.GetYangChengTemplate();
            GameObjectHelper.SetActiveSilent(Tip.gameObject, yangChengTemplate != null);
            if (yangChengTemplate == null) return;
            if (yangChengTemplate.TemplateId <= Model.PromotePopupId) return;
            Model.PromotePopupId = yangChengTemplate.TemplateId;
            // The new id is saved before the popup appears, so the same template never opens the
            // popup again, even after a restart.
            Model.SaveData();

            // _tipSpriteIds is indexed by the template type, so only the three types 0..2 have a
            // sprite.
            RSpriteLoader.SetSprite(Tip, _tipSpriteIds[(int)yangChengTemplate.Type], false);

            GameObjectHelper.SetActiveSilent(PromotePopup, true);
            GameObjectHelper.SetActiveSilent(Mask, true);

            // At most one icon is turned on, matching the template type; for TANKE_CARD only the
            // hint text is set below.
            GameObjectHelper.SetActiveSilent(PromotePopupPlayer, yangChengTemplate.Type == IdiomYangChengType.PLAYER);
            GameObjectHelper.SetActiveSilent(PromotePopupIconHome.gameObject, yangChengTemplate.Type == IdiomYangChengType.HOME);
            GameObjectHelper.SetActiveSilent(PromotePopupIconTankeCard.gameObject, yangChengTemplate.Type == IdiomYangChengType.TANKE_CARD);

            switch (yangChengTemplate.Type)
            {
                case IdiomYangChengType.PLAYER:
                    Model.SetYangChengSpine(PromotePopupPlayerSpine, yangChengTemplate.Level);
                    LanguageManager.SetText(PromotePopupHint, ManagerMediator.TextDict.GetString(TextDictType.BackHomeCanTiShengXiuWei));
                    break;
                case IdiomYangChengType.HOME:
                    Model.SetYangChengIcon(PromotePopupIconHome, "Home", "Home", yangChengTemplate.Level);
                    LanguageManager.SetText(PromotePopupHint, ManagerMediator.TextDict.GetString(TextDictType.BackHomeCanTiShengJingJie));
                    break;
                case IdiomYangChengType.TANKE_CARD:
                    LanguageManager.SetText(PromotePopupHint, ManagerMediator.TextDict.GetString(TextDictType.BackHomeCanXunXian));
                    break;
            }
        }

        [HotFix]
        public void RefreshOpenPreviewView()
        {
            // Finds the next role still to unlock given progress Model.Level - 1; with none left
            // the preview is hidden.
            var tableTemplateRole = Model.GetNextLevelTemplateRole(Model.Level - 1);
            GameObjectHelper.SetActiveSilent(OpenPreviewView, tableTemplateRole != null);
            if (tableTemplateRole == null) return;
            // The role after the target is assumed to be TemplateId + 1; -1 marks that no such row
            // exists.
            int nextLevelRoleId = ManagerMediator.DataManager.IsTableContainsRow<TableTemplateRole>(tableTemplateRole.TemplateId + 1) ? tableTemplateRole.TemplateId + 1 : -1;
            float value = 0f;
            // Levels still needed, e.g. FinishLevel 20 with Model.Level 16 gives 20 - 15 = 5.
            int chajia = tableTemplateRole.FinishLevel - (Model.Level - 1);
            // Last role: slot 0 is hidden and slot 1 shows the target, with the slider filling
            // proportionally up to 0.9, e.g. 15 / 20 * 0.9 = 0.675.
            if (nextLevelRoleId == -1)
            {
                OpenPreviewLevelViews[0].Init(-1);
                OpenPreviewLevelViews[1].Init(tableTemplateRole.TemplateId);
                value = MathUtils.SafeDivideFloat(Model.Level - 1, tableTemplateRole.FinishLevel) * 0.9f;
            }
            else
            {
                // Two roles: slot 0 shows the target and slot 1 the following role, and the fill
                // is progress * 0.6 clamped to 0.1..0.55, e.g. 15 / 20 * 0.6 = 0.45, while 2 / 20
                // * 0.6 = 0.06 is raised to 0.1.
                var nextTableTemplateRole = ManagerMediator.DataManager.GetTableData<TableTemplateRole>(tableTemplateRole.TemplateId + 1);
                OpenPreviewLevelViews[0].Init(tableTemplateRole.TemplateId);
                OpenPreviewLevelViews[1].Init(nextTableTemplateRole.TemplateId);
                value = Mathf.Clamp(((float)(Model.Level - 1) / tableTemplateRole.FinishLevel) * 0.6f, 0.1f, 0.55f);
            }
            // The hint text is chosen by role type and formatted with the remaining level count.
            LanguageManager.SetText(Hint, ManagerMediator.TextDict.GetString(_textDictTypes[(int)tableTemplateRole.Type], chajia));
            Slider.value = value;
        }


        [HotFix]
        void ShowTuiA()
        {
            // Shows an interstitial only above level 10 and when GetAppIsTurn is true, continuing
            // through showAdEnd.
            if (Model.Level <= 10)
                return;

            if (ConfigManager.AppInfoConfig.GetAppIsTurn()) {
                IdiomSDKManager.showInterstitialAd(showAdEnd);
            }
        }

        [HotFix]
        public void NextLevelEvent()
        {
            // With no TiLi left the TiLi purchase UI opens and the player stays on this screen.
            if (Model.TiLi <= 0)
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                {
                    UIName = UIDefine.Name.IdiomGetTiLi,
                });
                return;
            }

            // In the next-version configuration ads and review are skipped and the level advances
            // at once.
            if (ConfigManager.AppInfoConfig.IsNextVersion())
            {
                showAdEnd();
                return;
            }

            // At level 11, when the iOS score flag is set, a store review is requested instead of
            // an ad.
            if(Model.Level == 11 && !ConfigManager.AppInfoConfig.IsNextVersion() && ConfigManager.AppInfoConfig.GetAppIsIOSScore())
            {
                AllSDKManager.RequestStoreReview();
                showAdEnd();
                return;
            }

            // A ready interstitial continues through showAdEnd as its callback; otherwise the
            // level advances immediately and a load is requested for a later level.
            if (IdiomSDKManager.readyInterstitialAd())
            {
                IdiomSDKManager.showInterstitialAd(showAdEnd);
            }
            else
            {
                Debug.Log("====没有全屏视频广告====");
                showAdEnd();
                IdiomSDKManager.loadInterstitialAd(null);
            }
            // Re-shows the static currency icon that CreateYuanBao hides; only the ad branches
            // reach this line, as the earlier branches return.
            GameObjectHelper.SetActiveSilent(RewardYuanBaoIcon.gameObject, true);
        }

        [HotFix]
        void showAdEnd()
        {
            // Raycasts stay blocked until the delayed action clears the flag 1.1 seconds later,
            // holding input while the ConsumeTiLi effect plays toward NextLevelIcon.
            Singleton<UIModel>.Instance.UIBlockRaycastShow = true;
            Model.SetTiLi(-1);
            ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.ConsumeTiLi)
                .Play(viewGameObject =>
                {
                }, null, IdiomUITitleView.TiLiIcon, NextLevelIcon);

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
                // The view closes before the refresh and next-level signals go out, all inside the
                // delay, so they follow the effect.
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(this.UIName);
                SignalManager.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
                SignalManager.ViewSignalManager.IdiomFillInTheBlankNextLevelSignal.Dispatch();

                if (ConfigManager.AppInfoConfig.IsNextVersion())
                {
                    return;
                }
                // The banner removed in InitAfterShow is only reloaded when canShowBanner is set
                // and canMaskWord is not.
                if (IdiomSDKManager.canShowBanner && !IdiomSDKManager.canMaskWord)
                {
                    IdiomSDKManager.loadBannerAd();
                }
            }, 1.1f);
        }

        [HotFix]
        protected override void OnHide()
        {
            base.OnHide();
            // The native ad is cleaned and reloaded, and the show flags cleared, for whichever
            // screen comes next.
            IdiomSDKManager.cleanNative();
            IdiomSDKManager.loadNative();
            IdiomSDKManager.isShowNative = false;
            Model.IsNeedShowNative = false;
            LogManager.LogInfo("cleanNative called");
            // Stops the coin spawn loop so no coins are created after hiding; the 2-second
            // "ShowRewardYuanBao" auto-close is not stopped here.
            ManagerMediator.TaskQueueManager.StopGroup("PlayYuanBao");
        }

        [HotFix]
        void TiaoZhanRewardEffect()
        {
            // Values at or under 60 earn the box, e.g. 45 gives the box and 75 the word reward.
            long userTimeSecond = Model.IdiomActivity.TiaoZhanUseTimeXianShi;
            bool isShowBox = userTimeSecond <= 60;
            GameObjectHelper.SetActiveSilent(Reward.gameObject, isShowBox);
            // Both activity flags are set before either reward opens, and IsGetWord is set again
            // in GetWordReward.
            Model.IdiomActivity.IsHaveBox = isShowBox;
            Model.IdiomActivity.IsGetWord = false;
            // Box timeline: the scale tween starts at once, the sprite switches from closed to
            // open at 1.2 s, and at 1.4 s the box hides and the reward UI opens.
            if (isShowBox)
            {
                RSpriteLoader.SetSprite(RewardIcon, SpriteId.Image_DaBaoXiang_Guan, false);
                PlayRewardTween();
                ManagerMediator.TaskQueueManager.DelayAction((System.Action)(() =>
                {
                    RSpriteLoader.SetSprite(RewardIcon, SpriteId.Image_DaBaoXiang_Kai, false);
                    ManagerMediator.TaskQueueManager.DelayAction((System.Action)(() =>
                    {
                        GameObjectHelper.SetActiveSilent(Reward.gameObject, false);
                        GetTiaoZhanReward();
                    }), 0.2f);
                }), 1.2f);
            }
            else
            {
                GetWordReward();
            }
        }

        [HotFix]
        void PlayRewardTween()
        {
            // Scales between 0.4 and 1 over 0.45 s with Yoyo looping; TweenCount is 3.
            RewardTween.TweenData.Time = 0.45f;
            RewardTween.TweenData.From = new Vector2(0.4f, 0.4f);
            RewardTween.TweenData.To = Vector2.one;
            RewardTween.TweenData.LoopType = LoopType.Yoyo;
            RewardTween.TweenData.DoTweenType = Ease.OutSine;
            RewardTween.TweenData.TweenCount = 3;
            RewardTween.PerformActing();
        }

        [HotFix]
        void GetTiaoZhanReward()
        {
            // The reward row is looked up by the id the activity model gives; a missing row opens
            // nothing.
            int rewardId = Model.IdiomActivity.GetTiaoZhanRewardTemplateId();
            var tableData = ManagerMediator.DataManager.GetTableData<TableTemplateTiaoZhan>(rewardId);
            if (tableData == null) return;
            // The success UI receives the row's item id and count as its two parameters.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                ShowParams = new object[] { tableData.ItemId, tableData.Count }
            });
        }

        [HotFix]
        public void GetWordReward()
        {
            // When the activity model returns no word, randomWordIndex stays -1 and null is passed
            // as the last parameter.
            Model.IdiomActivity.IsGetWord = true;
            var dianGuWord = Model.IdiomActivity.GetRandomIdiomDianGuWord();
            int randomWordIndex = -1;
            if (dianGuWord != null)
            {
                // Random.Range with int bounds excludes the upper bound, so a four-character idiom
                // yields indices 0..3.
                randomWordIndex = Random.Range(0, dianGuWord.Idiom.Length);
                Model.IdiomActivity.SetIdiomDianGuDictionary(dianGuWord, randomWordIndex);
            }

            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                ShowParams = new object[] { 7, 1f, -1, randomWordIndex == -1 ? null : dianGuWord.Idiom[randomWordIndex].ToString() }
            });
        }

        [HotFix]
        public void ContinueEvent()
        {
            // A ready video opens the next step on success and closes this view on failure; when
            // not ready a reload is started and nothing else happens, so the player has to tap
            // again.
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(StartTiaoZhanEvent, ShowVideoFail);
            }
            else
            {
                IdiomSDKManager.reloadVideo();
            }
        }

        [HotFix]
        public void StartTiaoZhanEvent()
        {
            // The reward is reported before the next UI opens.
            AllSDKManager.RewardReport("rewardSuccess", "fillInTheBlankSuccessTiaoZhanStart");
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomGetTiShi,
            });
        }

        [HotFix]
        void ShowVideoFail()
        {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(this.UIName);
        }

        [HotFix]
        private void ShowRewardYuanBao(int count)
        {


            // The closing mask, panel and amount show at once, while the spine stays hidden until
            // the last coin lands.
            GameObjectHelper.SetActiveSilent(CloseRewardYuanBao.gameObject, true);
            GameObjectHelper.SetActiveSilent(RewardPanel.gameObject, true);
            GameObjectHelper.SetActiveSilent(RewardYuanBao, true);
            GameObjectHelper.SetActiveSilent(RewardSpine.gameObject, false);

            // Four per idiom, e.g. 5 idioms give 20; the amount is added to item 1, written into
            // the text, then reset to 0.
            Model.LevelYuanBao = 4 * count;
            Model.AddItem(1, Model.LevelYuanBao, -1);
            var table = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(1);
            RewardYuanBaoNums.text = ManagerMediator.TextDict.GetString(TextDictType.HuoDe, Model.LevelYuanBao) + table.Name;
            Model.LevelYuanBao = 0;

            // Auto-closes after 2 s in group "ShowRewardYuanBao"; CloseRewardYuanBaoEvent stops
            // that group, so RefreshTip runs through one path only.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                GameObjectHelper.SetActiveSilent(CloseRewardYuanBao.gameObject, false);
                GameObjectHelper.SetActiveSilent(RewardYuanBao, false);
                RefreshTip();
            }, 2f, "ShowRewardYuanBao");

            // Coins start flying half a second after the panel shows.
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                PlayYuanBao();
            }, 0.5f);

        }

        [HotFix]
        public void CloseRewardYuanBaoEvent()
        {
            // Tapping the mask cancels the pending auto-close before doing the same closing steps
            // itself.
            ManagerMediator.TaskQueueManager.StopGroup("ShowRewardYuanBao");
            GameObjectHelper.SetActiveSilent(CloseRewardYuanBao.gameObject, false);
            GameObjectHelper.SetActiveSilent(RewardYuanBao, false);
            RefreshTip();
        }

        [HotFix]
        public void PlayYuanBao()
        {
            // The captured index increases on each run; the loop is in group "PlayYuanBao" with
            // the count argument 4, matching CreateYuanBao treating index 3 as the last coin.
            var index = 0;
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                CreateYuanBao(index++);
            }, () => 0.2f,
                true, "PlayYuanBao", 4);
        }

        [HotFix]
        void CreateYuanBao(int index)
        {
            // Each coin prefab loads under RewardPanel, and nothing happens if the load fails.
            RInstancePrefabLoader.Load(PathUtils.IdiomYuanBaoEffectResourcePath, true, RewardPanel,
                (bool isOk, Object obj) =>
                {
                    if (isOk)
                    {
                        var yuanbao = (GameObject)obj;
                        // A coin starts 110 units below the static icon.
                        yuanbao.transform.localPosition = RewardYuanBaoIcon.localPosition - new Vector3(0, 110, 0);
                        // Earlier coins sort above later ones: index 0 gets order 10 and index 3
                        // gets 7.
                        yuanbao.transform.GetComponent<SetOrderInLayerComponent>().SetOrderInLayer(true, 10 - index);
                        yuanbao.transform.localScale = Vector3.one;
                        GameObjectHelper.SetActiveSilent(yuanbao, true);
                        Vector3[] v3s = new Vector3[] { yuanbao.transform.localPosition, RewardSpine.transform.localPosition };
                        // Each coin moves along a curved path to the spine's position in 0.8 s,
                        // then is destroyed with a gold sound; the coin with index 3 reveals and
                        // restarts the spine and hides the panel.
                        var pathTween = yuanbao.transform.DOLocalPath(v3s, 0.8f, PathType.CatmullRom, PathMode.Full3D).OnComplete(delegate () {
                            GameObjectHelper.Destroy(yuanbao);
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Gold);
                            if (index == 3)
                            {
                                GameObjectHelper.SetActiveSilent(RewardSpine.gameObject, true);
                                RewardSpine.Initialize(true);
                                GameObjectHelper.SetActiveSilent(RewardPanel.gameObject, false);
                            }
                        });
                        pathTween.SetEase(Ease.InCubic);
                        // After 0.1 s the coin spins and shrinks to 0.2 over 0.7 s, ending with
                        // the 0.8-second path.
                        ManagerMediator.TaskQueueManager.DelayAction(() =>
                        {
                            yuanbao.transform.DORotate(new Vector3(0, 0, -360), 0.7f, RotateMode.FastBeyond360).SetEase(Ease.InCubic);
                            yuanbao.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.7f);
                        }, 0.1f);

                        // The second coin hides the static icon, so it looks as if the coins leave
                        // it; NextLevelEvent shows it again.
                        if (index == 1)
                        {
                            GameObjectHelper.SetActiveSilent(RewardYuanBaoIcon.gameObject, false);
                        }
                    }
                }, false
                );
        }

        /// <summary>
        /// Indexed by (int)yangChengTemplate.Type in RefreshTip, covering types 0..2.
        /// </summary>
        private static SpriteId[] _tipSpriteIds = new SpriteId[]
        {
            SpriteId.Image_JieSuan_TiShi_JinSheng,
            SpriteId.Image_JieSuan_TiShi_TiSheng,
            SpriteId.Image_JieSuan_TiShi_XianYou,
        };
    }
}
