/*
 * Shows the stamina state and lets the player refill stamina by watching a video. On show, the
 * native display is reset and shown again, and Refresh picks one of three states from Model.TiLi:
 * empty, full, or in between. GetTiLiEvent checks for full stamina, then either plays the video or
 * asks for a reload. Only the success callback calls SetTiLi, signals the main panel and the
 * fill-in-the-blank success panel to refresh, and closes this panel. OnHide restores the native
 * display for the panel left underneath.
 */
using com.bribevex.SDK.UI;
using UnityEngine;
using DG.Tweening;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 控制获得体力UI界面
    /// </summary>
    public class IdiomGetTiLiUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/GetTiLi")] public EventTriggerListener GetTiLi;
        [AutoUIInject("Panel/GetTiLi")] public Image GetTiLiIcon;
        [AutoUIInject("Panel/Title/Value")] public Text Title;
        [AutoUIInject("Panel/GetTiLi/Value")] public Text GetCount;
        [AutoUIInject("Panel/Content")] public Text Content;
        [AutoUIInject("Panel/TiLiIcon/Value")] public Image TiLiCount;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The native display is cleaned before ShowNative is called, so this panel starts with
            // a fresh one.
            IdiomSDKManager.cleanNative();
            Model.ShowNative(300);
            Refresh();

        }

        public void Refresh()
        {
            // For example, TiLi 3 with MaxTiLiCount 10 fills the bar to 0.3; Unity clamps
            // fillAmount to the range 0 to 1.
            TiLiCount.fillAmount = (float) Model.TiLi /
                                    Singleton<IdiomModel>.Instance.MaxTiLiCount;
            // With zero or negative stamina, the button stays tappable and offers
            // LookVideoGetTiLiCount, just like the in-between state.
            if (Model.TiLi <= 0)
            {
                LanguageManager.SetText(Title, ManagerMediator.TextDict.GetString(TextDictType.TiLiUseUp));
                LanguageManager.SetText(Content, ManagerMediator.TextDict.GetString(TextDictType.LookVideoGetTiLiHint));
                RSpriteLoader.SetSprite(GetTiLiIcon,SpriteId.Button_Normal_03,false);
                GetTiLiIcon.raycastTarget = true;
                LanguageManager.SetText(GetCount,
                    ManagerMediator.TextDict.GetString(TextDictType.GetTiLi,
                        Singleton<IdiomModel>.Instance.LookVideoGetTiLiCount));
            }
            else if (Model.TiLi >= Singleton<IdiomModel>.Instance
                .MaxTiLiCount)
            {
                LanguageManager.SetText(Title, ManagerMediator.TextDict.GetString(TextDictType.LookVideoGetTiLi));
                LanguageManager.SetText(Content, ManagerMediator.TextDict.GetString(TextDictType.TiLiFull));
                RSpriteLoader.SetSprite(GetTiLiIcon,SpriteId.Button_Normal_04,false);
                // When stamina is full, the button gets the other sprite and stops receiving
                // raycasts, so taps do not reach it.
                GetTiLiIcon.raycastTarget = false;
                LanguageManager.SetText(GetCount, ManagerMediator.TextDict.GetString(TextDictType.TiLiAlreadyFull));
            }
            else
            {
                LanguageManager.SetText(Title,  ManagerMediator.TextDict.GetString(TextDictType.LookVideoGetTiLi));
                LanguageManager.SetText(Content, ManagerMediator.TextDict.GetString(TextDictType.LookVideoGetTiLiHint));
                RSpriteLoader.SetSprite(GetTiLiIcon,SpriteId.Button_Normal_03,false);
                GetTiLiIcon.raycastTarget = true;
                LanguageManager.SetText(GetCount,
                    ManagerMediator.TextDict.GetString(TextDictType.GetTiLi,
                        Singleton<IdiomModel>.Instance.LookVideoGetTiLiCount));
            }
        }

        public void GetTiLiEvent()
        {
            // The fullness check is repeated here, so a call while stamina is at or above the
            // maximum does nothing, whatever triggered it.
            if (Model.TiLi >= Singleton<IdiomModel>.Instance.MaxTiLiCount)
            {
                return;
            }
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(showVideoSuccess,showVideoFail);
            }
            else
            {
                // With no video ready, only a reload is requested; the player has to tap again to
                // watch.
                IdiomSDKManager.reloadVideo();
            }
            
        }

        private void showVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess","tili");
            // SetTiLi runs before the two refresh signals are dispatched, so both panels read the
            // updated value when they refresh.
            Model.SetTiLi(Singleton<IdiomModel>.Instance.MaxTiLiCount);
            SignalManager.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.Dispatch();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        private void showVideoFail()
        {
        }
        
        protected override void OnHide()
        {
            base.OnHide();
            // An active native display is cleaned and a new one loaded. IsNeedShowNative is then
            // cleared, and the fill-in-the-blank success panel, if still active, gets ShowNative
            // again.
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
            Model.IsNeedShowNative = false;
            if (Singleton<UIModel>.Instance.IsUIActive(Context.UI.UIDefine.Name.IdiomFillInTheBlankSuccess))
            {
                Model.ShowNative(300);
            }
        }
    }
}
