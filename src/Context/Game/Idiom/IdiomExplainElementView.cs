/*
 * Idiom success screen pieces: each IdiomElementView shows one of the level's idioms and, when
 * clicked, fills the screen's shared IdiomExplainElementView with that idiom's pinyin, explanation
 * and source and shows it over a mask. The mediator connects the success view to two view signals,
 * maps each button listener to its action through ViewEventTriggerActions, and removes those
 * signal listeners again in OnRemove.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 成语解释：成语、拼音、释义和出处
    /// </summary>
    public class IdiomExplainElementView : UIElementView
    {
        [AutoUIInject("Idiom")]
        public Text Idiom;
        [AutoUIInject("PinYin")]
        public Text PinYin;
        [AutoUIInject("Explain")]
        public Text Explain;
        [AutoUIInject("Source")]
        public Text Source;
        [AutoUIInject("Cancel")]
        public EventTriggerListener Cancel;

        public IdiomExplainElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Refresh(string idiom, IdiomExplainData data)
        {
            // Shows the popup first, so it opens even when data is null.
            RectTransform.gameObject.SetActiveSilent(true);
            LanguageManager.SetText(Idiom, idiom);
            // Null data blanks the pinyin, explanation and source so text from the previous idiom
            // does not remain; the idiom itself is still set.
            LanguageManager.SetText(PinYin, null == data ? string.Empty : data.PinYin);
            // Explanation and source go through TextDict templates, with the raw value as {0}.
            LanguageManager.SetText(Explain, null == data ? string.Empty : ManagerMediator.TextDict.GetString(TextDictType.IdiomExplain, data.Explain));
            LanguageManager.SetText(Source, null == data ? string.Empty : ManagerMediator.TextDict.GetString(TextDictType.IdiomSource, data.Source));
        }
    }

    /// <summary>
    /// 过关界面的一条成语：点击显示解释
    /// </summary>
    public class IdiomElementView : AutoInjectUI
    {
        [AutoUIInject(true)]
        public EventTriggerListener Click;
        [AutoUIInject("Idiom")]
        public Text Idiom;

        private IdiomFillInTheBlankSuccessUIView _view;
        private string _idiom;
        private IdiomData _data;

        protected override void OnRegister()
        {
            base.OnRegister();
            // The click handler reads _view, _data and _idiom set by Refresh, so Refresh must run
            // before the element can be clicked.
            ViewEventTriggerActions.Add(Click, () =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                var explainLevelData = _data.IdiomExplainLevelData;
                // Without explain level data, null is passed and the popup shows only the idiom.
                _view.IdiomExplainView.Refresh(_idiom, null == explainLevelData ? null : explainLevelData.GetIdiomExplainData(_idiom));
                _view.IdiomExplainMask.SetActiveSilent(true);
            });
        }

        public void Refresh(IdiomFillInTheBlankSuccessUIView view, int index, IdiomData data)
        {
            _view = view;
            _data = data;
            // index must be within data.Idioms.
            _idiom = data.Idioms[index];
            LanguageManager.SetText(Idiom, _idiom);
        }
    }

    public class IdiomFillInTheBlankSuccessUIMediator : IdiomBaseUIMediator
    {
        [Inject] public IdiomFillInTheBlankSuccessUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.AddListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessGetWordSignal.AddListener(View.GetWordReward);
            // The collection initializer adds with Add, so a null listener throws
            // ArgumentNullException and a listener used twice throws ArgumentException.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Home, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Home and PromotePopupSure both return to the main UI; Finish only closes
                        // this view by name.
                        UISignalManager.ReturnToMainUISignal.Dispatch();
                    } },
                { View.NextLevel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.NextLevelEvent();
                    } },
                { View.Continue, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.ContinueEvent();
                    } },
                { View.Finish, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    } },
                { View.CloseRewardYuanBao, () => View.CloseRewardYuanBaoEvent() },
                { View.IdiomExplainView.Cancel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        // Cancel hides both the popup and the mask, undoing what an idiom click
                        // showed.
                        View.IdiomExplainView.RectTransform.gameObject.SetActiveSilent(false);
                        View.IdiomExplainMask.SetActiveSilent(false);
                    } },
                { View.PromotePopupSure, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.ReturnToMainUISignal.Dispatch();
                    } },
                { View.PromotePopupCancel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        // Hides the promote popup together with its mask.
                        View.PromotePopup.SetActiveSilent(false);
                        View.Mask.SetActiveSilent(false);
                    } },
            };
            // Runs after the button map is assigned, so the base call sees the full map.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Removes the three signal listeners added in OnRegister, using the same handlers.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.RemoveListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessGetWordSignal.RemoveListener(View.GetWordReward);
            ViewEventTriggerActions = null;
        }
    }
}
