/*
 * Shows an item reward popup. The item id and count arrive as show parameters, the title and icon
 * come from the item's table row, and a native ad is requested on show. Claiming adds the item,
 * clears the random-reward state in IdiomModel, closes the popup and shows a prompt. A finished
 * rewarded video claims at twice the count.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine.UI;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK.UI;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRewardUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Close")]
        public SDK.UI.EventTriggerListener Quit;
        [AutoUIInject("Panel/Title")]
        public Text Title;
        [AutoUIInject("Panel/Icon")]
        public Image Icon;
        [AutoUIInject("Panel/Ok")]
        public SDK.UI.EventTriggerListener Ok;

        private int _id;
        private int _count;
        private TableTemplateItem _template;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Parameter 0 is the item table id and parameter 1 the base count; both are kept for
            // GetJiangLi.
            _id = ShowParams.GetParam<int>(0);
            _count = ShowParams.GetParam<int>(1);
            Model.ShowNative(250);
            _template = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(_id);
            // With no table row, the title, icon and sound are skipped, but _id and _count stay
            // set.
            if (_template == null)
            {
                return;
            }
            Title.text = ManagerMediator.TextDict.GetString(TextDictType.HuoDe, _count) + _template.Name;
            RSpriteLoader.SetSprite(Icon, _template.BigSpriteId);
            ManagerMediator.AudioManager.PlayAudio(AudioId.ItemGet);
        }

        protected override void OnHide()
        {
            base.OnHide();
            Model.IsNeedShowNative = false;
            if (IdiomSDKManager.isShowNative)
            {
                IdiomSDKManager.cleanNative();
                IdiomSDKManager.loadNative();
            }
        }

        /// <summary>
        /// count multiplies _count: the close button passes 1 and a finished video passes 2, so a
        /// base count of 5 adds 10.
        /// </summary>
        public void GetJiangLi(int count = 1)
        {
            Singleton<IdiomModel>.Instance.RandomRewardItemId = -1;
            Singleton<IdiomModel>.Instance.HasRandomReward = false;
            Model.AddItem(_id, _count * count);
            Singleton<IdiomModel>.Instance.HideRandomReward();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            // The prompt text uses the multiplied amount, so it matches what AddItem received.
            Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.HuoDe, _count * count) + _template.Name);
        }

        public void ShowVideoEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            if (IdiomSDKManager.isVideoReady())
            {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            }
            else
            {
                IdiomSDKManager.reloadVideo();
            }
        }

        public void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "QiPao");
            GetJiangLi(2);
        }

        public void ShowVideoFail()
        {
        }
    }
}
