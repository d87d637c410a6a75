/*
 * Runs one crossword-style idiom level. The view loads the current level's data from the model,
 * lays out pooled cell views and answer tiles, and tracks which blank cell is selected. Clicking a
 * tile fills the selected cell and calls CheckIdiom, which checks the horizontal and vertical
 * idioms through that cell. It marks wrong idioms, locks right ones, clears barriers and moves the
 * selection. When every answer cell is done, PlayRight advances the saved level and opens the
 * success screen after a short delay. The mediator wires the quit, hint and unlock buttons and
 * three view signals, and removes the same listeners on teardown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.ChannelSDK;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 成语格子的显示状态
    /// </summary>
    public enum IdiomWordState
    {
        Empty,
        /// <summary>
        /// Also restored on non-answer cells of an idiom that is fully filled but wrong.
        /// </summary>
        Exist,
        Sign,
        Answer,
        /// <summary>
        /// Set on answer cells of an idiom that is fully filled but wrong.
        /// </summary>
        Error,
        Reset,
    }

    /// <summary>
    /// 填字界面：选中空格，点答案字填入；成语填满后判断对错；全部答对进入过关界面
    /// </summary>
    public class IdiomFillInTheBlankUIView : IdiomBaseUIView
    {
        [AutoUIInject("Quit")]
        public EventTriggerListener Quit;
        [AutoUIInject("Level")]
        public Text Level;
        [AutoUIInject("Panel/IdiomUITitleElementView")]
        public IdiomUITitleElementView IdiomUITitleView;
        [AutoUIInject("Panel/Hint")]
        public EventTriggerListener Hint;
        [AutoUIInject("Panel/Hint/Count/Value")]
        public Text HintCount;
        [AutoUIInject("Panel/Deblocking")]
        public EventTriggerListener Deblocking;
        [AutoUIInject("Panel/Deblocking/Count/Value")]
        public Text DeblockingCount;
        [AutoUIInject("Panel/FillInTheBlankParent/FillInTheBlank")]
        public RectTransform FillInTheBlank;
        [AutoUIInject("Panel/Answars")]
        public RectTransform Answars;
        [AutoUIInject("Panel/FillInTheBlankParent/FillInTheBlank/Selected")]
        public RectTransform Selected;
        [AutoUIInject("Panel/RedPacketButtonElementView")]
        public RedPacketButtonElementView RedPacketButtonView;
        [AutoUIInject("BeginnerGuid")]
        public RectTransform BeginnerGuid;
        /// <summary>
        /// Indexed from zero, so guide step n is shown by element n-1.
        /// </summary>
        [AutoUIInject("BeginnerGuid/Step?", 1, 2)]
        public GameObject[] BeginnerGuidSteps;

        /// <summary>
        /// Pooled cell views: for the active ones, index i matches Data.IdiomWords[i]. Views beyond
        /// the level's word count are kept hidden for reuse by later levels.
        /// </summary>
        public List<IdiomWordElementView> IdiomWordElementViews = new List<IdiomWordElementView>();
        /// <summary>
        /// Pooled answer tiles: for the active ones, index i matches Data.Answers[i]. Extra tiles
        /// stay hidden.
        /// </summary>
        public List<IdiomAnswerElementView> IdiomAnswerElementViews = new List<IdiomAnswerElementView>();
        /// <summary>
        /// Index into IdiomWordElementViews and Data.IdiomWords of the cell that the next clicked
        /// tile fills.
        /// </summary>
        public int SelectedIndex;
        public IdiomData Data;
        /// <summary>
        /// Set once the level is solved. It makes SetSelected, HintEvent and DeblockingEvent do
        /// nothing until Init clears it for the next level.
        /// </summary>
        private bool _isSuccess;

        public IdiomWordElementView SelectedIdiomWord
        {
            get
            {
                // Returns null and logs when the index is out of range, for example before any
                // cell views exist, so every caller must check for null.
                if (SelectedIndex < 0 || SelectedIndex >= IdiomWordElementViews.Count)
                {
                    LogManager.LogError("IdiomWordElementViews don`t index:", SelectedIndex);
                    return null;
                }
                return IdiomWordElementViews[SelectedIndex];
            }
        }

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Refresh();
            RedPacketButtonView.Refresh(new RedPacketButtonParameter() { IsRefreshButton = true });
            // Guide and selection marker start hidden; they are shown later only when a guide step
            // or a cell is chosen.
            SetBeginnerGuid(-1, false, Vector2.zero);
            Selected.gameObject.SetActiveSilent(false);
            // A true first show parameter asks for the current level to be loaded as soon as the
            // screen opens.
            if (ShowParams.GetParam<bool>(0))
            {
                NextLevel();
            }
        }

        /// <summary>
        /// 加载当前关卡
        /// </summary>
        public void NextLevel()
        {
            // Cleared before the model call, so the previous level's data is not used while the
            // model prepares the current level; Init runs from the model's callback.
            Data = null;
            Model.CurrentLevel(() => { ContextEntranceUtils.StaticStartCoroutine(Init()); });
        }

        /// <summary>
        /// The only yield is at the end, so the whole setup runs during the first step of the
        /// coroutine.
        /// </summary>
        public IEnumerator Init()
        {
            _isSuccess = false;
            Data = Model.CurrentIdiomData;
            // With no level data, the method stops and the old layout stays as it is.
            if (Data == null)
            {
                yield break;
            }

            Refresh();
            LanguageManager.SetText(Level, ManagerMediator.TextDict.GetString(TextDictType.LevelCount, Model.Level));
            // The grid's scale and offset come from the level data, so larger grids can be shrunk
            // to fit.
            FillInTheBlank.transform.localScale = Data.Scale;
            FillInTheBlank.anchoredPosition = Data.Position;
            for (int i = 0; i < Data.IdiomWords.Count; i++)
            {
                // Grows the pool only when this level has more words than any earlier one. The
                // lines after the load read IdiomWordElementViews[i], so the new view must already
                // be appended when Load returns.
                if (i >= IdiomWordElementViews.Count)
                {
                    RInstancePrefabLoader.Load(PathUtils.IdiomWordElementViewResourcePath, true, FillInTheBlank.transform, (ok, go) =>
                    {
                        go.name = "Word" + IdiomWordElementViews.Count;
                        IdiomWordElementViews.Add(AutoInjectUI.TouchAutoInjectUI<IdiomWordElementView>(go));
                    });
                }
                var word = Data.IdiomWords[i];
                // Cells are placed by their grid index from the word data. Answer tiles below are
                // placed by their slot number i, with the flag set to true.
                Model.SetIdiomWordPosition(IdiomWordElementViews[i].RectTransform, word.Index, false);
                IdiomWordElementViews[i].Init(this, i, Data, word);
                IdiomWordElementViews[i].gameObject.SetActiveSilent(true);
            }
            // For example, with 12 pooled views and a 9-word level, views 9 to 11 are hidden.
            for (int i = Data.IdiomWords.Count; i < IdiomWordElementViews.Count; i++)
            {
                IdiomWordElementViews[i].gameObject.SetActiveSilent(false);
            }

            for (int i = 0; i < Data.Answers.Count; i++)
            {
                if (i >= IdiomAnswerElementViews.Count)
                {
                    RInstancePrefabLoader.Load(PathUtils.IdiomAnswerElementViewResourcePath, true, Answars.transform, (ok, go) =>
                    {
                        go.name = "Answer" + IdiomAnswerElementViews.Count;
                        IdiomAnswerElementViews.Add(AutoInjectUI.TouchAutoInjectUI<IdiomAnswerElementView>(go));
                    });
                }
                // Data.Answers holds indices into Data.IdiomWords, so each tile shows the word
                // that belongs in one answer cell.
                IdiomAnswerElementViews[i].Init(this, Data, Data.IdiomWords[Data.Answers[i]]);
                Model.SetIdiomWordPosition(IdiomAnswerElementViews[i].RectTransform, i, true);
                IdiomAnswerElementViews[i].gameObject.SetActiveSilent(true);
            }
            for (int i = Data.Answers.Count; i < IdiomAnswerElementViews.Count; i++)
            {
                IdiomAnswerElementViews[i].gameObject.SetActiveSilent(false);
            }

            Model.CheckRandomReward(transform, RandomRewardTransLocation.FILLINTHEBLANK);
            // Picks the starting selection through the model, with no preferred idiom.
            SetSelected(null);
            yield break;
        }

        public void Refresh()
        {
            // Also updates the hint and unlock counters, so this method is called again after each
            // hint or unlock.
            IdiomUITitleView.Refresh(ToString());
            LanguageManager.SetText(HintCount, Model.HintCount.ToString());
            LanguageManager.SetText(DeblockingCount, Model.DeblockingCount.ToString());
        }

        /// <summary>
        /// 新手引导：step 1 是障碍，2 是填错；-1 隐藏
        /// </summary>
        public void SetBeginnerGuid(int step, bool isShow, Vector2 position)
        {
            // Example: step 2 with isShow true shows the guide root and BeginnerGuidSteps[1] at
            // the given position. When isShow is false, every step is hidden whatever the step
            // value, which is how -1 is used at show time.
            BeginnerGuid.gameObject.SetActiveSilent(isShow);
            for (int i = 0; i < BeginnerGuidSteps.Length; i++)
            {
                BeginnerGuidSteps[i].SetActiveSilent(isShow && i == step - 1);
            }
            if (isShow)
            {
                BeginnerGuid.position = position;
            }
        }

        public void SetSelected(List<int> indexs)
        {
            if (_isSuccess)
            {
                return;
            }
            // The model chooses the next cell to select, preferring the given idiom's cells when a
            // list is passed. It returns -1 when no cell is left to fill.
            var index = Model.GetNextAnswerIndex(indexs);
            if (index == -1)
            {
                // With nothing to select, only the marker is hidden; SelectedIndex keeps its old
                // value.
                Selected.gameObject.SetActiveSilent(false);
                return;
            }
            SelectedIndex = index;
            SelectedIdiomWord.SetSelected();
        }

        /// <summary>
        /// 填入一个字后检查它所在的横竖成语
        /// </summary>
        public void CheckIdiom(int index)
        {
            // Either list is null when the cell belongs to no idiom in that direction; such a
            // direction is skipped below.
            var horizontalIndexs = Model.GetIdiomIndexs(index, true);
            var verticalIndexs = Model.GetIdiomIndexs(index, false);
            var horizontal = CheckIdiom(horizontalIndexs, true);
            var vertical = CheckIdiom(verticalIndexs, false);

            // Completion is tested after both directions and any chained barrier checks, so an
            // idiom solved through a cleared barrier also counts.
            if (IsAllDone())
            {
                PlayRight();
                return;
            }
            // Keeps the selection in the horizontal idiom while it still has blanks or has just
            // been solved. A filled but wrong idiom falls through to the vertical one, and then to
            // a selection chosen by the model alone.
            if (horizontalIndexs != null && (!horizontal.IsDone || horizontal.IsRight))
            {
                SetSelected(horizontalIndexs);
                return;
            }
            if (verticalIndexs != null && (!vertical.IsDone || vertical.IsRight))
            {
                SetSelected(verticalIndexs);
                return;
            }
            SetSelected(null);
        }

        private IdiomState CheckIdiom(List<int> indexs, bool isHorizontal)
        {
            // A missing idiom returns a fresh default state and has no side effects.
            if (indexs == null)
            {
                return new IdiomState();
            }

            var state = Model.GetIdiomState(indexs);
            // Feedback is only given once every cell of the idiom is filled.
            if (!state.IsDone)
            {
                return state;
            }

            if (!state.IsRight)
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Error);
                foreach (var i in indexs)
                {
                    // 已完成的格子保持原样
                    if (Data.IdiomWords[i].IsDone)
                    {
                        continue;
                    }
                    // Answer cells are marked Error; the other cells return to Exist.
                    IdiomWordElementViews[i].SetWord(Data.IsAnswer(i) ? IdiomWordState.Error : IdiomWordState.Exist, true);
                }
                return state;
            }

            ManagerMediator.AudioManager.PlayAudio(AudioId.Right);
            foreach (var i in indexs)
            {
                // Locks each cell of the solved idiom so that later wrong checks on crossing
                // idioms leave it unchanged.
                Data.IdiomWords[i].Done(true);
                IdiomWordElementViews[i].SetWord(IdiomWordState.Answer, true);
            }
            // Solving this idiom can clear barriers on crossing cells. Each cleared cell's idiom
            // in the other direction is checked at once, which can chain through several
            // crossings.
            foreach (var i in Model.GetClearBarrierIndexs(indexs, !isHorizontal))
            {
                IdiomWordElementViews[i].ClearBarrier();
                CheckIdiom(Model.GetIdiomIndexs(i, !isHorizontal), !isHorizontal);
            }
            // Progress used by the red-packet check below is updated after all chained checks have
            // run.
            Model.TotalRightIdiomCount++;
            Model.CheckRedPackage();
            return state;
        }

        private bool IsAllDone()
        {
            // Only answer cells are counted, and a level with an empty Answers list counts as
            // done.
            foreach (var index in Data.Answers)
            {
                if (!Data.IdiomWords[index].IsDone)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 提示：把选中格子的正确答案填入
        /// </summary>
        public void HintEvent()
        {
            // When no hints are left, or the level is already solved, the counters are refreshed
            // and a not-enough prompt is shown instead.
            if (_isSuccess || Model.HintCount <= 0)
            {
                SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRefreshSignal.Dispatch();
                Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.HintNotEnough));
                return;
            }
            var selected = SelectedIdiomWord;
            if (null == selected)
            {
                return;
            }
            // Any sign on the selected cell is removed before the correct word goes in.
            if (selected.IdiomWord.IsSignWord)
            {
                selected.CancelSign(true);
            }
            foreach (var answerView in IdiomAnswerElementViews)
            {
                // Finds the first visible, unused tile whose word matches the selected cell's
                // word. A hint is spent and saved only when such a tile exists.
                if (answerView.gameObject.activeSelf && !answerView.IdiomWord.IsUsed && answerView.IdiomWord.Word.Equals(selected.IdiomWord.Word))
                {
                    Model.HintCount--;
                    Model.SaveData();
                    answerView.IdiomWord.Hint(true);
                    // Goes through the same SetAnswer path as a click, so CheckIdiom runs, which
                    // may move the selection or finish the level.
                    answerView.SetAnswer(true);
                    break;
                }
            }
            Refresh();
        }

        /// <summary>
        /// 解锁：用一次解锁清除所有障碍
        /// </summary>
        public void DeblockingEvent()
        {
            if (_isSuccess || Model.DeblockingCount <= 0)
            {
                return;
            }
            var isCleared = false;
            // The loop stops early if a check inside it solves the level, since PlayRight sets
            // _isSuccess.
            for (int i = 0; i < Data.IdiomWords.Count && !_isSuccess; i++)
            {
                // Cells flagged IsIgnoreBarrier are skipped even though they are barriers.
                if (Data.IsBarrier(i) && !Data.IdiomWords[i].IsIgnoreBarrier)
                {
                    IdiomWordElementViews[i].ClearBarrier();
                    CheckIdiom(i);
                    isCleared = true;
                }
            }
            // One unlock is spent per use however many barriers were cleared, and none is spent
            // when there was nothing to clear.
            if (isCleared)
            {
                Model.DeblockingCount--;
                Model.SaveData();
                SetSelected(null);
            }
            Refresh();
        }

        private void PlayRight()
        {
            _isSuccess = true;
            Selected.gameObject.SetActiveSilent(false);
            // Copied into a local because the delayed closure must pass this level's data even if
            // NextLevel later sets the Data field to null.
            var data = Data;
            Model.LastLevelIsPass = true;
            // The new level is saved before the success screen opens, and the model is asked to
            // prepare it with no callback.
            Model.Level++;
            Model.SaveData();
            Model.CurrentLevel(null);
            // Held on until the delayed action runs 0.7 seconds later, then turned off just before
            // the success screen opens with this level's data and true.
            Singleton<UIModel>.Instance.UIBlockRaycastShow = true;
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                Singleton<UIModel>.Instance.UIBlockRaycastShow = false;
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.IdiomFillInTheBlankSuccess,
                    ShowParams = new object[] { data, true }
                });
            }, 0.7f);
        }
    }

    public class IdiomFillInTheBlankUIMediator : IdiomBaseUIMediator
    {
        [Inject] public IdiomFillInTheBlankUIView View { get; set; }

        /// <summary>
        /// Each AddListener here has a matching RemoveListener in OnRemove, using the same method
        /// groups.
        /// </summary>
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRefreshSignal.AddListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRedPacketRefreshSignal.AddListener(View.RedPacketButtonView.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankNextLevelSignal.AddListener(View.NextLevel);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    } },
                { View.Hint, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Hint);
                        View.HintEvent();
                    } },
                { View.Deblocking, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.DeblockingEvent();
                    } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRefreshSignal.RemoveListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankUIRedPacketRefreshSignal.RemoveListener(View.RedPacketButtonView.Refresh);
            SignalManager.ViewSignalManager.IdiomFillInTheBlankNextLevelSignal.RemoveListener(View.NextLevel);
            ViewEventTriggerActions = null;
        }
    }

    /// <summary>
    /// 答案字：点击填入选中的空格
    /// </summary>
    public class IdiomAnswerElementView : AutoInjectUI
    {
        [AutoUIInject(true)]
        public EventTriggerListener Click;
        [AutoUIInject("Tween/Word")]
        public Text Word;
        [AutoUIInject("Tween")]
        public Tween Tween;

        public IdiomWord IdiomWord;
        private IdiomFillInTheBlankUIView _view;

        protected override void OnRegister()
        {
            base.OnRegister();
            // Clicks on a tile that is already used are ignored.
            ViewEventTriggerActions.Add(Click, () =>
            {
                if (IdiomWord.IsUsed)
                {
                    return;
                }
                ManagerMediator.AudioManager.PlayAudio(AudioId.WordSign);
                SetAnswer();
            });
        }

        /// <summary>
        /// Resets the used and hint flags because tiles and their word objects are reused each time
        /// a level is set up.
        /// </summary>
        public void Init(IdiomFillInTheBlankUIView view, IdiomData data, IdiomWord word)
        {
            _view = view;
            IdiomWord = word;
            LanguageManager.SetText(Word, IdiomWord.Word);
            IdiomWord.IsUsed = false;
            IdiomWord.IsHint = false;
            Tween.transform.localScale = Vector3.one;
            gameObject.SetActiveSilent(true);
        }

        public void SetAnswer(bool isHint = false)
        {
            var selected = _view.SelectedIdiomWord;
            // Does nothing when no cell is selected or when the selected cell is not an answer
            // cell; the tile then stays visible and unused.
            if (null == selected || !_view.Data.IsAnswer(selected.Index))
            {
                return;
            }
            // The cell is filled and the tile hidden before checking. SelectedIndex is read before
            // CheckIdiom runs, because that call may move the selection.
            selected.SetAnswer(this, isHint);
            Hide();
            _view.CheckIdiom(_view.SelectedIndex);
        }

        public void Hide()
        {
            // Hide and Show keep IsUsed in step with visibility; HintEvent relies on both when it
            // looks for a free tile.
            IdiomWord.IsUsed = true;
            gameObject.SetActiveSilent(false);
        }

        public void Show()
        {
            IdiomWord.IsUsed = false;
            gameObject.SetActiveSilent(true);
        }
    }
}
