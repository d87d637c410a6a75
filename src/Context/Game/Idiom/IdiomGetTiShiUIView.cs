/*
 * Offers the player a hint before the challenge starts. Skip sets TiaoZhanTiShiTimes to 0 and
 * opens the challenge. The hint button plays a rewarded video if one is ready; success reports it,
 * sets the count to 2 and opens the challenge, while failure only closes this popup. A native ad
 * is requested when the popup shows; on hide the need flag is cleared and a displayed native ad is
 * cleaned and reloaded.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using UnityEngine;
using strange.extensions.mediation.impl;
using com.bribevex.Common;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomGetTiShiUIMediator : IdiomBaseUIMediator
    {
        [Inject] public IdiomGetTiShiUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<global::com.bribevex.SDK.UI.EventTriggerListener, Action>
            {
                { View.TiaoGuo, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Skipping starts the challenge with no hints.
                        Model.IdiomActivity.TiaoZhanTiShiTimes = 0;
                        View.OpenUI();
                    } },
                { View.GetTiShi, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.ShowVideoEvent();
                    } }
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }

    public class IdiomGetTiShiUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/TiaoGuo")]
        public global::com.bribevex.SDK.UI.EventTriggerListener TiaoGuo;

        [AutoUIInject("Panel/GetTiShi")]
        public global::com.bribevex.SDK.UI.EventTriggerListener GetTiShi;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Model.ShowNative(300);
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.IsNeedShowNative = false;
            // Cleanup and reload happen only if a native ad is currently displayed.
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }

        public void ShowVideoEvent()
        {
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                // If no video is ready, a reload is requested and the popup stays open so the
                // player can press again.
                IdiomSDKManager.reloadVideo();
            }
        }

        public void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "tiaoZhanGetTiShi");
            // A watched video sets the hint count to 2, against 0 on the skip path.
            Model.IdiomActivity.TiaoZhanTiShiTimes = 2;
            OpenUI();
        }

        /// <summary>
        /// Opens the challenge screen first, then closes this popup by its own UIName.
        /// </summary>
        public void OpenUI()
        {
            Common.Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomTiaoZhanMain,
            });
            Common.Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        private void ShowVideoFail()
        {
            Common.Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }
    }
}
