/*
 * Prompt shown over the XiuLian screen, which passes itself as show parameter 0. Closing advances
 * XiuLianLevel, resets the time used, saves, and closes both this prompt and the XiuLian screen if
 * it is open. A finished rewarded video instead restarts the XiuLian screen's data and timer and
 * closes only the prompt.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.ChannelSDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXiuLianCloseTiShiUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Close")]
        public SDK.UI.EventTriggerListener Close;
        [AutoUIInject("Panel/Continue")]
        public SDK.UI.EventTriggerListener Continue;

        private IdiomXiuLianUIView _view;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _view = ShowParams.GetParam<IdiomXiuLianUIView>(0);
        }

        public void CloseUI()
        {
            // The level rises by one and the time used resets to 0 before SaveData, so the saved
            // record holds both changes.
            Model.IdiomActivity.XiuLianLevel++;
            Model.IdiomActivity.CurrentXiuLianLevel();
            Model.IdiomActivity.XiuLianUseTime = 0;
            Model.IdiomActivity.SaveData();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            if (Singleton<UIModel>.Instance.IsUIActive(UIDefine.Name.IdiomXiuLian))
            {
                Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.IdiomXiuLian);
            }
        }

        public void ContinueEvent()
        {
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                IdiomSDKManager.reloadVideo();
            }
        }

        private void ShowVideoFail()
        {
        }

        private void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "xiuLianCloseTiShi");
            // InitData(true) runs before StartTime, and _view must have been set in InitAfterShow.
            _view.InitData(true);
            _view.StartTime();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }
    }
}
