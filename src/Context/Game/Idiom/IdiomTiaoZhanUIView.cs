/*
 * Holds the views and mediators for two modes of an idiom word game: a challenge mode and a
 * practice mode. The challenge entry view shows one of its buttons according to the stored
 * challenge count and elapsed time, then opens either the hint screen or the main challenge
 * screen. Each word cell on the challenge board takes an answer tile, shows a coloured state and
 * plays feedback tweens, and it works through the main view's shared selection marker. The
 * practice end panel and the explain panel both get the practice view from their show parameters
 * and call back into it when they close. Rewarded-video callbacks decide whether play continues.
 */
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine.UI;
using System.Collections.Generic;
using com.bribevex.ChannelSDK;
using DG.Tweening;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanUIView:IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Quit;
        
        [AutoUIInject("Panel/ShowVideo")]
        public EventTriggerListener ShowVideo;
        
        [AutoUIInject("Panel/Start")]
        public EventTriggerListener StartTiaoZhan;
            
        [AutoUIInject("Panel/Continue")]
        public EventTriggerListener Continue;

        [AutoUIInject("Panel/Finish")]
        public EventTriggerListener Finish;
        
        private IdiomActivity _activity;
        
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The activity is cached here and read again by StartTiaoZhanEvent to choose which
            // screen to open.
            _activity = Model.IdiomActivity;
            // Button visibility comes from the count and the elapsed time, and the rules can
            // overlap. With count 0 and time 0, both Start and ShowVideo show. With count 2 and
            // time 0, only ShowVideo shows. With count 1 and a nonzero time, only Continue shows.
            // Any count of 3 or more shows only Finish.
            GameObjectHelper.SetActiveSilent(StartTiaoZhan.gameObject,_activity.TiaoZhanTimes == 0 && _activity.TiaoZhanUseTime == 0);
            GameObjectHelper.SetActiveSilent(ShowVideo.gameObject,_activity.TiaoZhanTimes < 3 && _activity.TiaoZhanUseTime == 0);
            GameObjectHelper.SetActiveSilent(Continue.gameObject,_activity.TiaoZhanTimes < 3 && _activity.TiaoZhanUseTime != 0);
            GameObjectHelper.SetActiveSilent(Finish.gameObject,_activity.TiaoZhanTimes >= 3);
        }

        public void ShowVideoEvent() {
            // If no video is ready, the reload is only requested and nothing opens, so the player
            // has to tap again.
            if (IdiomSDKManager.isVideoReady()) {
                IdiomSDKManager.showVideo(StartTiaoZhanEvent,ShowVideoFail);
            } else {
                IdiomSDKManager.reloadVideo();
            }
        }
        
        /// <summary>
        /// Runs as the video success callback and perhaps from other callers. While the elapsed
        /// time is 0 it reports a reward and opens the hint screen. Otherwise it reopens the main
        /// challenge screen. Either way this panel closes afterwards.
        /// </summary>
        public void StartTiaoZhanEvent() {
            if (_activity.TiaoZhanUseTime == 0) {
                AllSDKManager.RewardReport("rewardSuccess", "tiaoZhanStart");
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                    new OpenUICommand.CommandParam() {UIName = UIDefine.Name.IdiomGetTiShi});
            } else {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(
                    new OpenUICommand.CommandParam() {UIName = UIDefine.Name.IdiomTiaoZhanMain});
            }
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }

        /// <summary>
        /// A failed video closes the entry panel without opening anything.
        /// </summary>
        private void ShowVideoFail() {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }
    }
    
    public class IdiomTiaoZhanWordElementView : AutoInjectUI
    {
        [AutoUIInject(true)]
        public EventTriggerListener Click;
        
        [AutoUIInject("Tween")]
        public RectTransform TweenRectTransform;
        
        [AutoUIInject("Tween")]
        public com.bribevex.SDK.Tween Tween;
        
        [AutoUIInject("Tween/BG")]
        public Image BG;
        
        [AutoUIInject("Tween/Barrier")]
        public Image Barrier;

        [AutoUIInject("Tween/Word")]
        public Text Word;
        
        public IdiomData Data;
        public IdiomWord IdiomWord;
        public int Index;
        
        private IdiomTiaoZhanMainUIView _view;
        /// <summary>
        /// The answer tile now placed in this cell, or null when the cell is empty. SetAnswer and
        /// CancelSign use it to show the tile again when the cell gives it up.
        /// </summary>
        public IdiomTiaoZhanAnswerElementView IdiomAnswerView;

        protected override void OnRegister()
        {
            base.OnRegister();
            // Clicks on finished words are ignored. Once every slot is signed, the main view
            // resets the words before this new selection. A cell that already holds a word hands
            // its tile back before it becomes selected, so the next tile chosen replaces it.
            ViewEventTriggerActions.Add(Click, () => {
                if (IdiomWord.IsDone) {
                    return;
                }
                if (Singleton<IdiomModel>.Instance.IdiomActivity.IsAllSign) {
                    _view.ResetWord();
                }
                ManagerMediator.AudioManager.PlayAudio(AudioId.Word);
                if (IdiomWord.IsSignWord) {
                    CancelSign(true);
                }
                SetSelected();
            });
        }
        
        /// <summary>
        /// Must run before the cell is clicked or drawn. Click, SetWord and SetSelected all use the
        /// view, data and word set here.
        /// </summary>
        public void Init(IdiomTiaoZhanMainUIView view, int index, IdiomData data, IdiomWord word)
        {
            _view = view;
            Index = index;
            Data = data;
            IdiomWord = word;
            GameObjectHelper.SetActiveSilent(Barrier.gameObject, false);
            Reset();
        }

        /// <summary>
        /// The Sign and Error states leave the background alone for a word already marked done. The
        /// text is still rewritten at the end, showing the signed word when there is one and the
        /// stored word otherwise. isTween adds a shake for Exist and Error and a pulse for Answer.
        /// </summary>
        public void SetWord(IdiomWordState idiomWordState, bool isTween = false, bool isHint = false)
        {
            switch (idiomWordState) {
                case IdiomWordState.Empty:
                    Word.enabled = false;
                    RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_Kong);
                    break;
                case IdiomWordState.Exist:
                    Word.enabled = true;
                    RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_GuDing);
                    Word.color = Color.black;
                    if (isTween)
                    {
                        PlayTween(TweenType.Error);
                    }
                    break;
                case IdiomWordState.Sign:
                    if (!IdiomWord.IsDone) {
                        Word.enabled = true;
                        RSpriteLoader.SetSprite(BG, isHint ? SpriteId.Panel_ChengYu_TiShi : SpriteId.Panel_ChengYu_TuoDong);
                        Word.color = Color.black;
                    }
                    break;
                case IdiomWordState.Answer:
                    Word.enabled = true;
                    RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_ZhengQue);
                    Word.color = Color.white;
                    if (isTween)
                    {
                        PlayTween(TweenType.Right);
                    }
                    break;
                case IdiomWordState.Error:
                    if (!IdiomWord.IsDone) {
                        Word.enabled = true;
                        RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_XuanZe);
                        Word.color = Color.red;
                        if (isTween) {
                            PlayTween(TweenType.Error);
                        }
                    }
                    break;
                case IdiomWordState.Reset:
                    Word.enabled = true;
                    RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_DaiPanDuan);
                    Word.color = Color.black;
                    break;
            }
            LanguageManager.SetText(Word, IdiomWord.IsSignWord ? IdiomWord.SignWord : IdiomWord.Word);
        }

        public enum TweenType
        {
            Right,
            Error,
            Barrier
        }
        
        /// <summary>
        /// Error shakes the cell between 3 units left of its current position and that position,
        /// with 0.05 s per leg, 5 counts and yoyo. Right scales from one to (1.1, 1.2) and back,
        /// with 0.1 s and 2 counts. Barrier changes no settings and replays whatever the Tween
        /// currently holds.
        /// </summary>
        public void PlayTween(TweenType tween)
        {
            if (tween == TweenType.Error) {
                Tween.ActingType = ActingType.RectPosition;
                Tween.TweenData.Time = 0.05f;
                Tween.TweenData.From = TweenRectTransform.anchoredPosition - new Vector2(3, 0);
                Tween.TweenData.To = TweenRectTransform.anchoredPosition + new Vector2(0, 0);
                Tween.TweenData.TweenCount = 5;
                Tween.TweenData.LoopType = LoopType.Yoyo;
                Tween.TweenData.DoTweenType = Ease.OutSine;
            } else if (tween == TweenType.Right) {
                Tween.ActingType = ActingType.Scale;
                Tween.TweenData.Time = 0.1f;
                Tween.TweenData.From = Vector4.one;
                Tween.TweenData.To = new Vector2(1.1f, 1.2f);
                Tween.TweenData.TweenCount = 2;
                Tween.TweenData.LoopType = LoopType.Yoyo;
                Tween.TweenData.DoTweenType = Ease.OutSine;
            }
            Tween.PerformActing();
        }
        
        /// <summary>
        /// There is one selection marker, owned by the main view. It is reparented under this cell
        /// and centred on it, and SelectedIndex records which cell the next answer goes to.
        /// </summary>
        public void SetSelected()
        {
            _view.SelectedIndex = Index;
            _view.Selected.SetParent(RectTransform.transform);
            _view.Selected.anchoredPosition = Vector2.zero;
            GameObjectHelper.SetActiveSilent(_view.Selected.gameObject, true);
        }
        
        /// <summary>
        /// A tile already in this cell is shown again before the new one takes its place, so each
        /// tile sits in at most one cell. A hint marks the word done, which sends it to the fixed
        /// Exist look rather than Sign. The signed word is copied from the tile's own word.
        /// </summary>
        public void SetAnswer(IdiomTiaoZhanAnswerElementView idiomAnswerView, bool isHint = false)
        {
            if (IdiomAnswerView != null) {
                IdiomAnswerView.Show();
            }
            IdiomAnswerView = idiomAnswerView;
            if (isHint) {
                IdiomWord.IsDone = true;
            }
            IdiomWord.SignWord = IdiomAnswerView.IdiomWord.Word;
            SetWord(IdiomWord.IsDone ? IdiomWordState.Exist : IdiomWordState.Sign, false, isHint);
        }
        
        /// <summary>
        /// When isShow is true, IdiomAnswerView must not be null, because its tile is shown again.
        /// With false, the tile is only dropped from this cell.
        /// </summary>
        public void CancelSign(bool isShow)
        {
            IdiomWord.CancelSign();
            SetWord(IdiomWordState.Empty, false, false);
            if (isShow) {
                IdiomAnswerView.Show();
            }
            IdiomAnswerView = null;
        }
        
        /// <summary>
        /// Answer slots start Empty with hidden text, and the other slots start as fixed Exist
        /// words. The tile reference is cleared without showing the tile again, unlike CancelSign.
        /// </summary>
        public void Reset()
        {
            IdiomWord.Reset();
            SetWord(Data.IsAnswer(Index) ? IdiomWordState.Empty : IdiomWordState.Exist);
            Word.enabled = !Data.IsAnswer(Index);
            Data.IsBarrier(Index);
            IdiomAnswerView = null;
        }
    }
    
    public class IdiomXiuLianEndUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXiuLianEndUIView View { get; set; }

        /// <summary>
        /// Both handler tables are filled before base.OnRegister is called, so they are in place
        /// when the base runs. OnRemove reverses this after the base has run.
        /// </summary>
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>() {
                {View.Quit, () => {   
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    View.CloseUIEvent();    
                }},
                {View.Button, ()=> {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.ButtonEvent();
                }}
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
    
    public class IdiomXiuLianEndUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Quit;
        
        [AutoUIInject("Panel/Content")]
        public Text AnswerTimes;

        [AutoUIInject("Panel/Restart")]
        public EventTriggerListener Button;

        [AutoUIInject("Panel/Restart/Value")]
        public Text ButtonText;
        
        [AutoUIInject("Panel/Times")]
        public Text Times;
        
        private IdiomXiuLianUIView _view;
        /// <summary>
        /// Remaining extra practice rounds, computed as 3 minus the rounds already used. For
        /// example, 1 round used gives 2.
        /// </summary>
        private int _times;
        
        protected override void InitAfterShow() {
            base.InitAfterShow();
            _view = ShowParams.GetParam<IdiomXiuLianUIView>();
            AnswerTimes.text = ManagerMediator.TextDict.GetString(TextDictType.IdiomXiuLianAnswer, _view.CurrentIndex);
            _times = 3 - Model.IdiomActivity.XiuLianTimes;
            // While rounds remain, the button shows the diamond-and-confirm text and the count
            // line is visible. At 0 the button shows the plain confirm text and the count is
            // hidden.
            ButtonText.text = ManagerMediator.TextDict.GetString(_times > 0 ? TextDictType.GetDiamondAndComfirm : TextDictType.Confirm);
            GameObjectHelper.SetActiveSilent(Times.gameObject, _times > 0);
            Times.text = ManagerMediator.TextDict.GetString(TextDictType.IdiomXiuLianTimes, _times);
        }

        /// <summary>
        /// Closes this panel along with the explain and close-hint panels that may sit above the
        /// practice view. With rounds left, it stamps the server time and refreshes the practice
        /// panel. Otherwise it rebuilds the panel from scratch.
        /// </summary>
        public void CloseUIEvent(bool isHaveTimes = false) {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.IdiomXiuLianExplain);
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIDefine.Name.IdiomXiuLianCloseTiShi);
            if (isHaveTimes) {
                Model.IdiomActivity.PreXiuLianTime = ManagerMediator.SystemTimeManager.ServerTime;
                _view.RefreshPanel(true);
            }
            else {
                _view.InitPanel();
            }
        }

        /// <summary>
        /// Starts a new round by clearing the use time, counting the round and stamping the server
        /// time before closing. With 1 round used, the count becomes 2, and 3 − 2 = 1 ≥ 0 leads to
        /// a refresh. With 3 used, the count becomes 4 and −1 leads to InitPanel. Data is saved
        /// after the panel update.
        /// </summary>
        public void ButtonEvent() {
            Model.IdiomActivity.XiuLianUseTime = 0;
            Model.IdiomActivity.XiuLianTimes++;
            Model.IdiomActivity.PreXiuLianTime = ManagerMediator.SystemTimeManager.ServerTime;
            CloseUIEvent(3 - Model.IdiomActivity.XiuLianTimes >= 0); 
            Model.IdiomActivity.SaveData();
        }
    }
    
    public class IdiomXiuLianExplainUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXiuLianExplainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>() {
                {View.Explain.Cancel, () => {   
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                    View.CloseUI();
                }},
                {View.Continue, ()=> {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.ContinueEvent();
                }}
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
    public class IdiomXiuLianExplainUIView : IdiomBaseUIView
    {
        [AutoUIInject]
        public IdiomExplainElementView Explain;

        [AutoUIInject]
        public EventTriggerListener Continue;
        
        private IdiomXiuLianUIView _view;
        
        /// <summary>
        /// The practice view arrives as a show parameter. Its current data fills the explanation
        /// element.
        /// </summary>
        protected override void InitAfterShow() {
            base.InitAfterShow();
            _view = ShowParams.GetParam<IdiomXiuLianUIView>();
            IdiomXiuLianData data = _view.Data;
            Explain.Refresh(data.Idiom, data);
        }

        /// <summary>
        /// Closing passes the practice view on to the close-hint panel, which then has the same
        /// context this panel had.
        /// </summary>
        public void CloseUI() {
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() {
                UIName = UIDefine.Name.IdiomXiuLianCloseTiShi,
                ShowParams = new object[] {
                    _view
                }
            });
        }

        /// <summary>
        /// When the video is not ready, only a reload is requested and the panel stays open. A
        /// failed video also leaves it open.
        /// </summary>
        public void ContinueEvent() {
            if (IdiomSDKManager.isVideoReady()) {
                IdiomSDKManager.showVideo(ShowVideoSuccess, ShowVideoFail);
            } else {
                IdiomSDKManager.reloadVideo();
            }
        }

        private void ShowVideoFail() {
            
        }

        /// <summary>
        /// After a watched video, a reward is reported, the practice data is rebuilt with true, the
        /// timer starts and this panel closes.
        /// </summary>
        private void ShowVideoSuccess() {
            AllSDKManager.RewardReport("rewardSuccess", "xiuLianExplain");
            _view.InitData(true);
            _view.StartTime();
            Singleton<UISignalManager>.Instance.CloseUISignal.Dispatch(UIName);
        }
    }
    
    public class IdiomXiuLianUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXiuLianUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Other code can ask the practice view to rebuild through this signal. The listener is
            // removed in OnRemove.
            SignalManager.ViewSignalManager.IdiomXiuLianInitPanel.AddListener(View.InitPanel);
            ArrayViewEventTriggerActions = new Dictionary<EventTriggerListener[], System.Action<int>>() {
                { View.ClickAnswers, index => {  
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // After the round is done, answer clicks still play the sound but change
                    // nothing.
                    if (View.IsDone) {
                        return;
                    }
                    View.ClickAnswersEvent(index);
                }}
            };
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>() {
                {View.Quit, () => {   
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // Quit and NoTimesOk both simply close the practice view.
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);  
                }},
                {View.StartXiuLian, ()=> {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.StartXiuLianEvent();
                }},
                {View.NoTimesOk, ()=> {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                }}
            };
            base.OnRegister();
        }
        
        public override void OnRemove()
        {
            base.OnRemove();
            SignalManager.ViewSignalManager.IdiomXiuLianInitPanel.RemoveListener(View.InitPanel);
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
            ArrayViewEventTriggerActions = null;
        }
    }

}
