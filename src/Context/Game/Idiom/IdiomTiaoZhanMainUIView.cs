/*
 * Runs one level of the TiaoZhan idiom crossword. It takes the current IdiomData from
 * Model.IdiomActivity, lays out pooled word-slot views and answer-tile views, and runs a
 * per-second use timer whose value is saved back into the model. Showing the view starts the timer
 * and asks the model for the level; the model's callback starts the Init coroutine, which ends by
 * picking the first slot through SetSelected. Each hinted or placed character leads to CheckIdiom.
 * CheckIdiom either moves the selection along the current idiom or, once every slot is full, ends
 * the level through PlayRight or marks the wrong slots through PlayError.
 */
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using static com.bribevex.Context.UI.OpenUICommand;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanMainUIView : IdiomBaseUIView
    {
        [AutoUIInject("Quit")]
        public EventTriggerListener Quit;
        [AutoUIInject("Time")]
        public Text Time;
        [AutoUIInject("Panel/Hint")]
        public EventTriggerListener Hint;
        [AutoUIInject("Panel/Hint/Count/Value")]
        public Text HintCount;
        [AutoUIInject("Panel/Hint/Video")]
        public GameObject HintVideo;
        [AutoUIInject("Panel/FillInTheBlankParent/FillInTheBlank")]
        public RectTransform FillInTheBlank;
        [AutoUIInject("Panel/Answars")]
        public RectTransform Answars;
        [AutoUIInject("Panel/FillInTheBlankParent/FillInTheBlank/Selected")]
        public RectTransform Selected;
        [AutoUIInject("Panel/Reset")]
        public EventTriggerListener ResetTiaoZhan;
        /// <summary>
        /// Pool of word-slot views kept across levels: Init reuses the existing views, loads only
        /// the missing ones, and hides any view beyond Data.IdiomWords.Count.
        /// </summary>
        public List<IdiomTiaoZhanWordElementView> IdiomWordElementViews = new List<IdiomTiaoZhanWordElementView>();
        /// <summary>
        /// Pool of answer-tile views; once laid out, tile i shows the character of
        /// Data.IdiomWords[Data.Answers[i]].
        /// </summary>
        public List<IdiomTiaoZhanAnswerElementView> IdiomAnswerElementViews = new List<IdiomTiaoZhanAnswerElementView>();
        /// <summary>
        /// Index into IdiomWordElementViews of the slot being filled; only SetSelected assigns it.
        /// </summary>
        public int SelectedIndex;
        public IdiomTiaoZhanWordElementView SelectedIdiomWord
        {
            get
            {
                // An out-of-range index logs an error and returns null instead of throwing.
                if (SelectedIndex < 0 || SelectedIndex >= IdiomWordElementViews.Count)
                {
                    LogManager.LogError("IdiomWordElementViews don`t index:", SelectedIndex);
                    return null;
                }
                return IdiomWordElementViews[SelectedIndex];
            }
        }
        /// <summary>
        /// A non-null value when Init runs means a level is being resumed, so the board is kept;
        /// PlayRight clears it once the success UI opens.
        /// </summary>
        public IdiomData Data;
        /// <summary>
        /// PlayRight sets this so that a level can finish only once; while it is true SetSelected
        /// does nothing; Init resets it.
        /// </summary>
        private bool _isSuccess = false;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Refresh();
            Model.IdiomActivity.IsActivityBackOpen = false;
            // The timer resumes from the saved TiaoZhanUseTime, not from zero.
            InitTiaoZhanTime();
            // Layout waits for the model's level callback and then runs as a coroutine, because
            // Init has to yield while the prefabs load.
            Model.IdiomActivity.CurrentLevel(() => { ContextEntranceUtils.StaticStartCoroutine(Init()); });
            Model.IdiomActivity.PreTiaoZhanTime = ManagerMediator.SystemTimeManager.ServerTime;
            // The highlight stays hidden until Init resumes a kept board or SetSelected picks a
            // slot.
            Selected.gameObject.SetActiveSilent(false);
            // When canMaskWord is false the banner loads at once; otherwise Init decides after it
            // knows how many tiles there are.
            if (!IdiomSDKManager.canMaskWord)
            {
                LoadBanner();
            }
        }

        protected override void OnHide()
        {
            // Removes the timer so it stops ticking and saving while the view is hidden.
            StopTime();
        }

        public IEnumerator Init()
        {
            _isSuccess = false;
            // Resuming a level that is still in progress: the views already match Data, so only
            // the highlight is restored.
            if (Data != null)
            {
                Selected.gameObject.SetActiveSilent(true);
                yield break;
            }
            Data = Model.IdiomActivity.CurrentIdiomData;
            Model.IdiomActivity.IsAllSign = false;
            if (Data == null)
                yield break;

            FillInTheBlank.transform.localScale = Data.Scale;
            FillInTheBlank.anchoredPosition = Data.Position;

            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                var word = Data.IdiomWords[i];
                // Copy of the loop variable for the load callback, which runs later, after i has
                // moved on.
                var i1 = i;
                // Missing views load asynchronously and the callback appends them, so the list
                // grows as the loads finish.
                if (i >= IdiomWordElementViews.Count)
                {
                    RInstancePrefabLoader.Load(PathUtils.IdiomWordElementViewResourcePath, true, FillInTheBlank.transform, (ok, go) =>
                    {
                        if (!ok) return;
                        var idiomWordElementView = AutoInjectUI.TouchAutoInjectUI<IdiomTiaoZhanWordElementView>(go);
                        IdiomWordElementViews.Add(idiomWordElementView);
                        Singleton<IdiomModel>.Instance.SetIdiomWordPosition(idiomWordElementView.RectTransform, word.Index);
                        idiomWordElementView.Init(this, i1, Data, word);
                    });
                }
                else
                {
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomWordElementViews[i].RectTransform, word.Index);
                    IdiomWordElementViews[i].Init(this, i1, Data, word);
                    IdiomWordElementViews[i].gameObject.SetActiveSilent(true);
                }
            }
            // Hides the extra slots left over from a larger earlier level.
            if (IdiomWordElementViews.Count > Data.IdiomWords.Count)
            {
                for (int i = Data.IdiomWords.Count; i < IdiomWordElementViews.Count; i++)
                {
                    IdiomWordElementViews[i].gameObject.SetActiveSilent(false);
                }
            }


            for (int i = 0; i < Data.Answers.Count; i++)
            {
                // Answers holds indexes into IdiomWords; for example, Answers = [3, 0] makes tile
                // 0 show word 3's character and tile 1 show word 0's.
                var word = Data.IdiomWords[Data.Answers[i]];
                var i1 = i;
                if (i >= IdiomAnswerElementViews.Count)
                {
                    RInstancePrefabLoader.Load(PathUtils.IdiomAnswerElementViewResourcePath, true, Answars.transform, (ok, go) =>
                    {
                        if (!ok) return;
                        var idiomAnswerElementView = AutoInjectUI.TouchAutoInjectUI<IdiomTiaoZhanAnswerElementView>(go);
                        IdiomAnswerElementViews.Add(idiomAnswerElementView);
                        idiomAnswerElementView.Init(this, Data, word);
                        // Tiles are positioned by their own tile index with the true flag, while
                        // word slots use word.Index.
                        Singleton<IdiomModel>.Instance.SetIdiomWordPosition(idiomAnswerElementView.RectTransform, i1, true);
                    });
                }
                else
                {
                    IdiomAnswerElementViews[i].Init(this, Data, word);
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomAnswerElementViews[i].RectTransform, i1, true);
                    IdiomAnswerElementViews[i].gameObject.SetActiveSilent(true);
                }
            }

            // With masking on, the banner shows only for small tile sets; 14 tiles get a banner,
            // 15 do not.
            if (IdiomSDKManager.canShowBanner && IdiomSDKManager.canMaskWord && Data.Answers.Count <= 14)
            {
                LoadBanner();
            }
            if (IdiomAnswerElementViews.Count > Data.Answers.Count)
            {
                for (int i = Data.Answers.Count; i < IdiomAnswerElementViews.Count; i++)
                {
                    IdiomAnswerElementViews[i].gameObject.SetActiveSilent(false);
                }
            }

            // Holds selection until every pooled view exists, because SetSelected and CheckIdiom
            // index into both lists.
            yield return new WaitUntil(() => IdiomWordElementViews.Count >= Data.IdiomWords.Count && IdiomAnswerElementViews.Count >= Data.Answers.Count);
            SetSelected(null);
        }

        /// <summary>
        /// Re-initialises only the slots and tiles whose word is not IsDone, so finished idioms
        /// keep their state; it expects both pools to already cover Data.
        /// </summary>
        public void TiaoZhanRestart()
        {
            //重置非已完成的idiomWord item
            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                var idiomWord = Data.IdiomWords[i];
                if (!idiomWord.IsDone)
                {
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomWordElementViews[i].RectTransform, idiomWord.Index);
                    IdiomWordElementViews[i].Init(this, i, Data, idiomWord);
                    IdiomWordElementViews[i].gameObject.SetActiveSilent(true);
                }
            }
            //重置非已完成的Answer item
            for (int i = 0; i < Data.Answers.Count; i++)
            {
                var idiomWord = Data.IdiomWords[Data.Answers[i]];
                if (!idiomWord.IsDone)
                {
                    IdiomAnswerElementViews[i].Init(this, Data, idiomWord);
                    Singleton<IdiomModel>.Instance.SetIdiomWordPosition(IdiomAnswerElementViews[i].RectTransform, i, true);
                    IdiomAnswerElementViews[i].gameObject.SetActiveSilent(true);
                }
            }
        }

        /// <summary>
        /// Reveals the selected slot's character. It first looks for a free tile that matches; if
        /// there is none, it pulls the matching tile away from another unfinished slot where it was
        /// placed. It then spends one hint and refreshes the counter.
        /// </summary>
        private void ToHint()
        {
            // With a full board, the selection is re-picked through SetSelected before the hint
            // runs.
            if (Model.IdiomActivity.IsAllFull())
            {
                SetSelected(null);
            }
            var hintAnswer = false;
            for (int i = 0; i < IdiomAnswerElementViews.Count; i++)
            {
                // Takes the first unused tile whose character equals the correct word of the
                // selected slot.
                if (!IdiomAnswerElementViews[i].IdiomWord.IsUsed && IdiomAnswerElementViews[i].IdiomWord.Word.Equals(SelectedIdiomWord.IdiomWord.Word))
                {
                    IdiomAnswerElementViews[i].IdiomWord.Hint(true);
                    IdiomAnswerElementViews[i].SetAnswer(true);
                    hintAnswer = true;
                    break;
                }
            }
            // No free tile matches, so the needed character must be signed into some other
            // unfinished slot.
            if (!hintAnswer)
            {
                IdiomTiaoZhanAnswerElementView answerView = null;
                for (int i = 0; i < IdiomWordElementViews.Count; i++)
                {
                    if (!IdiomWordElementViews[i].IdiomWord.IsDone
                        && IdiomWordElementViews[i].IdiomWord.IsSignWord
                        && IdiomWordElementViews[i].IdiomWord.SignWord.Equals(SelectedIdiomWord.IdiomWord.Word)
                        && IdiomWordElementViews[i].IdiomAnswerView != null)
                    {
                        answerView = IdiomWordElementViews[i].IdiomAnswerView;
                        // Frees that slot with CancelSign(false) so that its tile can move into
                        // the selected slot below.
                        IdiomWordElementViews[i].CancelSign(false);
                        break;
                    }
                }
                if (answerView != null)
                {
                    answerView.IdiomWord.Hint(true);
                    SelectedIdiomWord.SetAnswer(answerView, true);
                }
                // Runs whether or not a tile was found, so the selection still moves on.
                CheckIdiom(SelectedIndex);
            }
            // The counter drops on every call, including when no tile was moved.
            Model.IdiomActivity.TiaoZhanTiShiTimes--;
            Model.IdiomActivity.SaveData();
            Refresh();
        }

        /// <summary>
        /// Spends a stored hint if there is one. With none left, it plays a reward video if one is
        /// ready, or otherwise only reloads the video, and that tap gives no hint.
        /// </summary>
        public void TiaoZhanHintEvent()
        {
            ManagerMediator.AudioManager.PlayAudio(AudioId.Hint);
            if (Model.IdiomActivity.TiaoZhanTiShiTimes <= 0)
            {
                if (IdiomSDKManager.isVideoReady())
                {
                    // The timer pauses during the video; both video callbacks restart it through
                    // InitTiaoZhanTime.
                    StopTime();
                    IdiomSDKManager.showVideo(ShowVideoSuccess,ShowVideoFail);
                }
                else
                {
                    IdiomSDKManager.reloadVideo();
                }
            }
            else
            {
                ToHint();
            }
        }

        private void ShowVideoSuccess()
        {
            AllSDKManager.RewardReport("rewardSuccess", "tiaoZhanHint");
            // Adds the rewarded hint, which ToHint then spends at once: 0 becomes 1, then 0 again.
            Model.IdiomActivity.TiaoZhanTiShiTimes++;
            InitTiaoZhanTime();
            ToHint();
        }
        private void ShowVideoFail()
        {
            InitTiaoZhanTime();
            LogManager.LogWarning("tiaozhan hint video fail");
        }

        public void Refresh()
        {
            // A positive count shows the number; zero shows the video icon in its place.
            var show = Model.IdiomActivity.TiaoZhanTiShiTimes > 0;
            HintCount.transform.parent.gameObject.SetActiveSilent(show);
            HintVideo.gameObject.SetActiveSilent(!show);
            if (show)
            {
                HintCount.SetText(Model.IdiomActivity.TiaoZhanTiShiTimes + "");
            }
        }

        /// <summary>
        /// Asks the model for the next slot to fill, given an idiom's indexes or null. A result of
        /// -1 means nothing is left to fill and finishes the level.
        /// </summary>
        public void SetSelected(List<int> indexs)
        {
            if (_isSuccess) return;
            var i = Model.IdiomActivity.GetNextAnswerIndex(indexs);
            if (i == -1)
            {
                PlayRight();
                return;
            }
            SelectedIndex = i;
            SelectedIdiomWord.SetSelected();
        }

        /// <summary>
        /// Evaluates the horizontal and vertical idioms that pass through the given slot, then
        /// picks where the selection goes next.
        /// </summary>
        public void CheckIdiom(int index)
        {
            var horizontalIndexs = Model.IdiomActivity.GetIdiomIndexs(index);
            var verticalIndexs = Model.IdiomActivity.GetIdiomIndexs(index, false);
            var horizontalDone = true;
            var allHorizontalRight = true;
            var verticalDone = true;
            var allVerticalRight = true;
            if (horizontalIndexs != null)
            {
                var state = RefreshIdiomState(horizontalIndexs, true);
                horizontalDone = state.IsDone;
                allHorizontalRight = state.IsRight;
            }
            if (verticalIndexs != null)
            {

                var state = RefreshIdiomState(verticalIndexs, false);
                verticalDone = state.IsDone;
                allVerticalRight = state.IsRight;
            }
            // A full board decides the outcome before the selection can move.
            if (Model.IdiomActivity.IsAllFull())
            {
                Selected.gameObject.SetActiveSilent(false);

                if (Model.IdiomActivity.IsAllRight())
                {
                    // TiaoZhanTimes counts only levels completed all right, not full boards with
                    // errors.
                    Model.IdiomActivity.TiaoZhanTimes++;
                    PlayRight();
                }
                else
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Error);
                    PlayError();
                }
                return;
            }
            // Stays on the horizontal idiom while it is unfinished or finished correctly. For
            // example, if it is filled but wrong, the check moves on to the vertical idiom, and
            // failing that, any slot.
            if (horizontalIndexs != null && (!horizontalDone || allHorizontalRight))
            {
                SetSelected(horizontalIndexs);
                return;
            }
            if (verticalIndexs != null && (!verticalDone || allVerticalRight))
            {
                SetSelected(verticalIndexs);
                return;
            }
            SetSelected(null);
        }

        /// <summary>
        /// The state comes entirely from the model's GetIdiomState for these indexes.
        /// </summary>
        public IdiomState RefreshIdiomState(List<int> indexs, bool isHorizontal)
        {
            return Model.IdiomActivity.GetIdiomState(indexs);
        }

        private void InitTiaoZhanTime()
        {
            // The key "TiaoZhanTime" must match StopTime's. Each tick writes the elapsed seconds
            // into the model and saves, so quitting mid-level keeps the time.
            Singleton<TimerTimeManager>.Instance.AddEveryDelegateToTimeCalc("TiaoZhanTime", Model.IdiomActivity.TiaoZhanUseTime, delegate (int pTime)
            {
                Time.text = SystemTimeManager.GetTimeHourMinuteSecondFormat(pTime);
                Model.IdiomActivity.TiaoZhanUseTime = pTime;
                Model.IdiomActivity.SaveData();
            });
        }

        private void StopTime()
        {
            Singleton<TimerTimeManager>.Instance.RemoveFromTimeCalc("TiaoZhanTime");
        }

        /// <summary>
        /// Finishes the level once. It reveals the answers in waves, blocks input, records and
        /// resets the timer, advances TiaoZhanLevel, and opens the success UI after a delay.
        /// </summary>
        private void PlayRight()
        {
            if (_isSuccess) return;
            Model.IdiomActivity.IsAllSign = false;
            _isSuccess = true;
            // A fresh group id ties the reveal loop to its own task group.
            var groupName = ManagerMediator.GuidGenerator.GenerateGUID(ObjectType.GroupId).ToString();
            //播放右个动画
            var indexsList = Model.IdiomActivity.GetSortIndexsLeftUpToRightDown();
            ManagerMediator.TaskQueueManager.DelayAction(delegate{
                int index = 0;
                ManagerMediator.TaskQueueManager.LoopAction(delegate{
                    for (int i = 0; i < indexsList[index].Count; i++)
                    {
                        IdiomWordElementViews[indexsList[index][i]].SetWord(IdiomWordState.Answer);
                    }
                    index++;
                }, () => 0.03f, true, groupName, indexsList.Count);
            },0.2f);
            
            // Input stays blocked until endAction clears it at 0.7s.
            Singleton<UIModel>.Instance.UIBlockRaycastShow = true;
            Action endAction = () =>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.PassLevelFirwords);
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam
                {
                    UIName = UIDefine.Name.IdiomFillInTheBlankSuccess,
                    ShowParams = new object[] { Data, false }
                });
                // Cleared so the next Init loads a new level instead of resuming this one.
                Data = null;
                Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
            };

            StopTime();
            // Copied for display before TiaoZhanUseTime is reset to zero below.
            Model.IdiomActivity.TiaoZhanUseTimeXianShi = Model.IdiomActivity.TiaoZhanUseTime;
            Model.IdiomActivity.CurrentLevel();
            Model.IdiomActivity.TiaoZhanLevel++;
            Model.IdiomActivity.TiaoZhanUseTime = 0;
            Model.IdiomActivity.SaveData();
            // Order in time: the pass sound at 0.1s, the reveal from 0.2s, and the success UI with
            // the unblock at 0.7s.
            ManagerMediator.TaskQueueManager.DelayAction(() => endAction(), 0.7f);
            ManagerMediator.TaskQueueManager.DelayAction(()=> { ManagerMediator.AudioManager.PlayAudio(AudioId.PassLevel); }, 0.1f);
            Selected.gameObject.SetActiveSilent(false);
        }

        /// <summary>
        /// Marks every unfinished slot as an error; finished idioms are left alone.
        /// </summary>
        private void PlayError()
        {
            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                if (!IdiomWordElementViews[i].IdiomWord.IsDone)
                {
                    IdiomWordElementViews[i].SetWord(IdiomWordState.Error);
                }
            }
        }

        /// <summary>
        /// Resets unfinished slots and clears IsAllSign; IdiomWords marked IsDone are left alone.
        /// </summary>
        public void ResetWord()
        {
            Model.IdiomActivity.IsAllSign = false;
            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                if (!Data.IdiomWords[i].IsDone)
                {
                    IdiomWordElementViews[i].SetWord(IdiomWordState.Reset, false, false);
                }
            }
        }

        private void LoadBanner()
        {
            IdiomSDKManager.loadBannerAd();
        }
    }
}
