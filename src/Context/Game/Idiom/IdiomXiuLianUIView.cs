/*
 * Runs a timed idiom-completion drill: the player fills the blank character of each idiom by
 * picking one of the offered answers, with at most three attempts tracked in the activity data.
 * Showing the view builds either the no-attempts page or the start page, and starting an attempt
 * shows the playing page, lays out question zero and starts a countdown that writes elapsed time
 * back to the activity after every tick. Each click sends control down a right or wrong path of
 * chained, delayed tweens. The right path moves to the next question, every third one plays a
 * promotion, and the last one grants a reward. Grouped task-queue actions and the countdown are
 * stopped on hide so pending callbacks end with the view.
 */
namespace com.bribevex.Context.Game.Idiom
{
    using com.bribevex.Common;
    using com.bribevex.ChannelSDK;
    using com.bribevex.Context.UI;
    using com.bribevex.SDK;
    using com.bribevex.SDK.UI;
    using IFix;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class IdiomXiuLianUIView : IdiomBaseUIView
    {
        /// <summary>
        /// Task-queue group names: each staggered or delayed animation is queued under one of these
        /// so it can be cancelled as a group, both before restarting it and in OnHide.
        /// </summary>
        public string GroupInit = "Init";
        public string GroupClickAnswer = "ClickAnswer";
        public string GroupGuang = "Guang";
        [AutoUIInject("Quit")]
        public EventTriggerListener Quit;
        [AutoUIInject()]
        public GameObject HaveTimes;
        [AutoUIInject("HaveTimes/Progress/Slider")]
        public SDK.UI.UITextSlider Progress;
        [AutoUIInject("HaveTimes/Playing/Time/Value")]
        public Text Time;
        [AutoUIInject("HaveTimes/Playing")]
        public GameObject Playing;
        [AutoUIInject("HaveTimes/Playing/UnFinish")]
        public GameObject UnFinish;
        [AutoUIInject("HaveTimes/Playing/Finish")]
        public GameObject Finish;
        /// <summary>
        /// The word-slot arrays (WordBgs, Words, WordTweens, WordBgTweens, TweenRectTransform) are
        /// indexed in parallel by the same slot number in every loop, so they must stay the same
        /// length and order.
        /// </summary>
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween/Bg", 1, 4)]
        public Image[] WordBgs;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween/Value", 1, 4)]
        public Text[] Words;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween", 1, 4)]
        public Tween[] WordTweens;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween/Bg", 1, 4)]
        public Tween[] WordBgTweens;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Word?/Tween", 1, 4)]
        public RectTransform[] TweenRectTransform;
        /// <summary>
        /// Answer arrays are indexed by the same clickIndex that Data.IsRight and Data.Answers use,
        /// so slot i shows and reports answer i.
        /// </summary>
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Answer?/Tween", 1, 2)]
        public Tween[] AnswerTweens;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Answer?/Tween/Value", 1, 2)]
        public Text[] Answers;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question/Answer?", 1, 2)]
        public EventTriggerListener[] ClickAnswers;
        [AutoUIInject("HaveTimes/Playing/UnFinish/Question")]
        public GameObject Question;
        [AutoUIInject("HaveTimes/Playing/UnFinish/XiuWeiTiSheng")]
        public Tween XiuWeiTiSheng;
        
        [AutoUIInject("HaveTimes/Playing/Finish/RewardPos")]
        public Tween RewardPosTween;
        [AutoUIInject("HaveTimes/Playing/Finish/RewardPos/Reward")]
        public Tween RewardTween;
        [AutoUIInject("HaveTimes/Playing/Finish/RewardPos/Reward")]
        public Image Reward;
        [AutoUIInject("HaveTimes/Playing/Finish/Tip")]
        public Tween FinishTip;
        [AutoUIInject("HaveTimes/Playing/PromoteEffect")]
        public GameObject PromoteEffect;
        [AutoUIInject("HaveTimes/Playing/Guang/?", 1, 6)]
        public GameObject[] GuangEffect;
        [AutoUIInject("HaveTimes/Playing/Player/Body")]
        public Image Body;
        [AutoUIInject("HaveTimes/Playing/Player/Head")]
        public Image Head;
        [AutoUIInject("HaveTimes/Playing/Player/Head/BiaoQing")]
        public Image BiaoQing;

        [AutoUIInject("HaveTimes/WeiKaiShi")]
        public GameObject WeiKaiShi;
        [AutoUIInject("HaveTimes/WeiKaiShi/Times")]
        public Text XiuLianTimes;
        [AutoUIInject("HaveTimes/WeiKaiShi/Start")]
        public EventTriggerListener StartXiuLian;
        private IdiomActivity _activity;

        [AutoUIInject("NoTimes")]
        public GameObject NoTimes;
        [AutoUIInject("NoTimes/Ok")]
        public EventTriggerListener NoTimesOk;

        /// <summary>
        /// Idiom being shown, taken from CurrentIdiomXiuLianData.IdiomDatas at CurrentIndex by
        /// InitData.
        /// </summary>
        public IdiomXiuLianData Data;
        /// <summary>
        /// Position of the current question in IdiomDatas; it also feeds the progress bar, the glow
        /// count and the body and head icons, and it is reset to 0 whenever the panel is refreshed.
        /// </summary>
        public int CurrentIndex;
        /// <summary>
        /// Set true as soon as an answer is clicked and back to false once InitData has laid out a
        /// question.
        /// </summary>
        public bool IsDone;
        /// <summary>
        /// Animation variants chosen by PlayTween, PlayWordBgTween and PlayAnswerTween; each method
        /// only reacts to the variants it checks.
        /// </summary>
        public enum TweenType
        {
            Init,
            Right,
            RightTwo,
            Error,
            Hide
        }
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            _activity = Model.IdiomActivity;
            // The reward chest stays hidden until GetXiuLianReward shows it.
            GameObjectHelper.SetActiveSilent(RewardPosTween.gameObject, false);
            // A nonzero saved elapsed time at show counts as a spent run: it is cleared, the level
            // is advanced by one and the result is saved before the panel reads the activity
            // state.
            if (_activity.XiuLianUseTime != 0)
            {
                _activity.XiuLianUseTime = 0;
                _activity.XiuLianLevel += 1;
                _activity.SaveData();
            }
            InitPanel();
            PromoteEffect.SetActive(false);
            
            // The activity is flagged only after the panel is built.
            IdiomSDKManager.loadBannerAd();
            Model.IdiomActivity.IsActivityBackOpen = true;
        }

        public void InitPanel()
        {
            // Three is the attempt cap; XiuLianTimes is raised in StartXiuLianEvent, so after
            // three starts only the NoTimes page is shown.
            bool isFinish = _activity.XiuLianTimes >= 3;
            GameObjectHelper.SetActiveSilent(HaveTimes, !isFinish);
            GameObjectHelper.SetActiveSilent(NoTimes, isFinish);
            if (!isFinish)
            {
                RefreshPanel(false);
            }
        }

        /// <summary>
        /// isStart chooses the playing page (true) or the start page (false); the level-dependent
        /// work runs inside the CurrentXiuLianLevel callback, after the activity has resolved the
        /// current level data.
        /// </summary>
        public void RefreshPanel(bool isStart)
        {
            GameObjectHelper.SetActiveSilent(Playing, isStart);
            GameObjectHelper.SetActiveSilent(WeiKaiShi, !isStart);
            _activity.CurrentXiuLianLevel(() =>
            {
                // Every refresh restarts the drill at the first question.
                CurrentIndex = 0;
                if (isStart)
                {
                    GameObjectHelper.SetActiveSilent(UnFinish, true);
                    GameObjectHelper.SetActiveSilent(Finish, false);
                    InitData();
                    StartTime();
                }
                else
                {
                    // The idle page shows a fixed 120 value and the remaining attempts, e.g. 3 - 1
                    // = 2 after one start.
                    Time.text = SystemTimeManager.GetTimeSecondFormat(120);
                    XiuLianTimes.text = ManagerMediator.TextDict.GetString(TextDictType.IdiomXiuLianTimes,
                        3 - _activity.XiuLianTimes);
                }
                SetProgress();
            });
        }

        private void SetPlayerIcon()
        {
            SetGuangIcon();
            SetBodyIcon();
            SetHeadIcon();
        }

        private void SetGuangIcon()
        {
            // One glow per three solved questions: CurrentIndex 0–2 gives -1 (no glow), 3–5 gives
            // 0 (first glow), 7 gives 1 (first two glows).
            var guangIndex = CurrentIndex / 3 - 1;
            for (var i=0; i < GuangEffect.Length; i++)
            {
                GameObjectHelper.SetActiveSilent(GuangEffect[i], i <= guangIndex);
            }
        }

        private void SetBodyIcon()
        {
            RSpriteLoader.SetSprite(Body, _activity.LevelBodyIcon(CurrentIndex));
        }

        private void SetHeadIcon()
        {
            RSpriteLoader.SetSprite(Head, _activity.LevelHeadIcon(CurrentIndex));
        }

        private void SetHeadBiaoQing(string biaoQing)
        {
            RSpriteLoader.SetSprite(BiaoQing, _activity.LevelHeadBiaoQing(biaoQing));
        }

        public void SetProgress()
        {
            // Progress is CurrentIndex out of the question count, e.g. 4 of 12 after four correct
            // answers.
            var total = _activity.CurrentIdiomXiuLianData.IdiomDatas.Count;
            Progress.SetValue(CurrentIndex, total, 0, true,
                ManagerMediator.TextDict.GetString(TextDictType.IdiomXiuLianTi, CurrentIndex,
                    total));
        }

        /// <summary>
        /// isAgain reshuffles the answers of the same question before display; the default just
        /// shows the question at CurrentIndex.
        /// </summary>
        public void InitData(bool isAgain = false)
        {
            SetPlayerIcon();
            SetHeadBiaoQing("MoRen");
            Data = _activity.CurrentIdiomXiuLianData.IdiomDatas[CurrentIndex];
            if (isAgain)
            {
                Data.RandomAnswer();    
            }
            for (var i = 0; i < Words.Length; i++)
            {
                // Characters reported blank by Data.IsKong are hidden; the rest take the idiom's
                // character at the same slot.
                GameObjectHelper.SetActiveSilent(Words[i].gameObject, !Data.IsKong(i));
                Words[i].text = Data.Idiom.ToCharArray()[i].ToString();
                Words[i].color = UnityEngine.Color.black;
                // Scale, vertical offset and background are reset here because the previous
                // question's right path left the words shrunk, moved down by RightTwo, and on the
                // correct background.
                WordTweens[i].transform.localScale = Vector2.zero;
                TweenRectTransform[i].localPosition = new Vector2(TweenRectTransform[i].localPosition.x, 0);
                RSpriteLoader.SetSprite(WordBgs[i], SpriteId.Image_XiuLian_WenZiDi_MoRen);
            }

            for (var i = 0; i < Answers.Length; i++)
            {
                Answers[i].text = Data.Answers[i];
                AnswerTweens[i].transform.localScale = Vector2.zero;
                // Answers grow from zero scale back to full size.
                PlayAnswerTween(TweenType.Init, i);
            }
            // Any intro still running from an earlier call is stopped before a new one is queued,
            // so two loops never share slots.
            ManagerMediator.TaskQueueManager.StopGroup(GroupInit);
            var index = 0;
            // Staggered intro: each pass pops in one word and fades in its background, with 0.1
            // between passes and Words.Length passes, so index walks 0, 1, 2, 3 for four slots.
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                PlayTween(TweenType.Init, index);
                PlayWordBgTween(TweenType.Init, index);
                index += 1;
            }, () =>
            {
                return 0.1f;
            }, true, GroupInit, Words.Length);

            IsDone = false;
        }

        /// <summary>
        /// The countdown is keyed "XiuLianTime" and starts from the time still left, e.g. total 120
        /// with 30 used starts at 90. Each tick stores used = total - remaining, so a reopened view
        /// resumes where it stopped.
        /// </summary>
        public void StartTime()
        {
            Singleton<CountDownTimeManager>.Instance.AddEveryDelegateToTimeCalc("XiuLianTime",
                _activity.XiuLianTotal - _activity.XiuLianUseTime,
                new CountDownTimeManager.TimeCalcIntDelegate(pTime =>
                {
                    // On expiry the level advances, the use time is cleared, the end view opens
                    // with this view as its parameter and the countdown is removed. SaveData below
                    // runs on this tick as well as on normal ticks.
                    if (pTime <= 0)
                    {
                        _activity.XiuLianLevel += 1;
                        _activity.CurrentXiuLianLevel(null);
                        _activity.XiuLianUseTime = 0;
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                        {
                            UIName = UIDefine.Name.IdiomXiuLianEnd,
                            ShowParams = new object[]{this}
                        });
                        StopTime();
                    }
                    else
                    {
                        Time.text = SystemTimeManager.GetTimeSecondFormat(pTime);
                        _activity.XiuLianUseTime = _activity.XiuLianTotal - pTime;
                    }
                    _activity.SaveData();
                }));
        }

        private void StopTime()
        {
            Singleton<CountDownTimeManager>.Instance.RemoveFromTimeCalc("XiuLianTime");
        }
        
        public void StartXiuLianEvent()
        {
            // The panel is built before the attempt counter is raised. The start time and counter
            // are only saved by a later SaveData call, such as a countdown tick.
            RefreshPanel(true);
            _activity.PreXiuLianTime = ManagerMediator.SystemTimeManager.ServerTime;
            _activity.XiuLianTimes += 1;
        }

        public void ClickAnswersEvent(int clickIndex)
        {
            // Any click-answer sequence still queued is stopped first. The blank slot is then
            // revealed and filled with the chosen answer, whether it is right or wrong, and the
            // face changes to match.
            IsDone = true;
            var isRight = Data.IsRight(clickIndex);
            ManagerMediator.TaskQueueManager.StopGroup(GroupClickAnswer);
            GameObjectHelper.SetActiveSilent(Words[Data.HideIndex()].gameObject, true);
            Words[Data.HideIndex()].text = Data.Answers[clickIndex];
            SetHeadBiaoQing(isRight ? "XiYue" : "BeiShang");
            if (isRight)
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Right);
                PlayRight();
            }
            else
            {
                // A wrong answer ends the countdown here, marks every word with the error
                // background and red text, and then hands off to PlayError.
                StopTime();
                ManagerMediator.AudioManager.PlayAudio(AudioId.Error);
                for (var i = 0; i < Words.Length; i++)
                {
                    RSpriteLoader.SetSprite(WordBgs[i], SpriteId.Image_XiuLian_WenZiDi_CuoWu);
                    Words[i].color = UnityEngine.Color.red;
                }
                PlayError();
            }
        }

        /// <summary>
        /// Correct-answer sequence. The staggered steps are nested delays, so they start about 0.4,
        /// 0.8, 1.0 and 1.6 after the click. First each word pulses to 1.1 and the words turn white
        /// on the correct background. Then the pulse reverses from the last slot back to the first,
        /// then the words slide down and their backgrounds fade, and at last the view advances to
        /// the next question.
        /// </summary>
        private void PlayRight()
        {
            var index = 0;
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                PlayTween(TweenType.Right, index);
                index += 1;
            }, () =>
            {
                return 0.08f;
            }, true, GroupClickAnswer, Words.Length);

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                for (var i = 0; i < Words.Length; i++)
                {
                    RSpriteLoader.SetSprite(WordBgs[i], SpriteId.Image_XiuLian_WenZiDi_ZhengQue);
                    Words[i].color = UnityEngine.Color.white;
                }
            }, 0.1f);

            PlayAnswer();
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                // Reverse pass starts at slot 3 and counts down, so it assumes four word slots.
                index = 3;
                ManagerMediator.TaskQueueManager.LoopAction(() =>
                {
                    PlayTween(TweenType.Right, index, false);
                    index -= 1;
                }, () =>
                {
                    return 0.08f;
                }, true, GroupClickAnswer, Words.Length);

                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    index = 0;
                    ManagerMediator.TaskQueueManager.LoopAction(() =>
                    {
                        PlayTween(TweenType.RightTwo, index);
                        PlayWordBgTween(TweenType.Hide, index);
                        index += 1;
                    }, () =>
                    {
                        return 0.04f;
                    }, true, GroupClickAnswer, Words.Length);
                    
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        var index2 = 0;
                        ManagerMediator.TaskQueueManager.LoopAction(() =>
                        {
                            index2 += 1;
                        }, () =>
                        {
                            return 0.04f;
                        }, true, GroupClickAnswer, Words.Length);
                        
                        ManagerMediator.TaskQueueManager.DelayAction(() =>
                        {
                            // The index is advanced before the over check, so isOver is true once
                            // the last question (index Count - 1) has been answered.
                            CurrentIndex += 1;
                            var isOver = CurrentIndex >= _activity.CurrentIdiomXiuLianData.IdiomDatas.Count;
                            SetProgress();
                            GameObjectHelper.SetActiveSilent(UnFinish, !isOver);
                            GameObjectHelper.SetActiveSilent(Finish, isOver);
                            if (isOver)
                            {
                                GameObjectHelper.SetActiveSilent(FinishTip.gameObject, true);
                                FinishTip.transform.localScale = Vector2.zero;
                                FinishTip.PerformActing();
                                ManagerMediator.TaskQueueManager.DelayAction(() =>
                                {
                                    GameObjectHelper.SetActiveSilent(FinishTip.gameObject, false);
                                    // The reward runs before XiuLianUseTime is reset, because
                                    // GetXiuLianReward reads the elapsed time; swapping these two
                                    // lines would make every finish look like 0 time.
                                    _activity.XiuLianLevel += 1;
                                    _activity.CurrentXiuLianLevel(null);
                                    GetXiuLianReward();
                                    _activity.XiuLianUseTime = 0;
                                    _activity.SaveData();
                                    StopTime();
                                }, 0.4f);
                                return;
                            }
                            // Every third solved question (3, 6, 9, …) hides the question for a
                            // promotion. After 0.5 the question comes back with updated player
                            // icons, which also brings in the next glow from SetGuangIcon.
                            var isShow = CurrentIndex % 3 == 0;
                            GameObjectHelper.SetActiveSilent(Question, !isShow);
                            GameObjectHelper.SetActiveSilent(XiuWeiTiSheng.gameObject, isShow);
                            if (isShow)
                            {
                                ManagerMediator.AudioManager.PlayAudio(AudioId.XiuWeiPromote);
                                GameObjectHelper.SetActiveSilent(PromoteEffect, true);
                                XiuWeiTiSheng.transform.localScale = Vector2.zero;
                                XiuWeiTiSheng.PerformActing();
                                ManagerMediator.TaskQueueManager.DelayAction(() =>
                                {
                                    GameObjectHelper.SetActiveSilent(XiuWeiTiSheng.gameObject, false);
                                    GameObjectHelper.SetActiveSilent(Question, true);
                                    SetPlayerIcon();
                                    SetHeadBiaoQing("MoRen");
                                }, 0.5f);
                            }
                            else
                            {
                                SetHeadBiaoQing("MoRen");
                            }

                            // The next question is laid out right away, even while a promotion is
                            // showing, because the Question object is only hidden, not cleared.
                            InitData();
                        }, 0.6f);
                    }, 0.2f);
                }, 0.4f);
            }, 0.4f);
        }
        /// <summary>
        /// Wrong-answer sequence: every word shakes in turn, the answers shrink over 0.4 instead of
        /// the default 0.6, and after 0.4 the explain view opens with this view as its parameter.
        /// </summary>
        private void PlayError()
        {
            var index = 0;
            ManagerMediator.TaskQueueManager.LoopAction(() =>
            {
                PlayTween(TweenType.Error, index);
                index += 1;
            }, () =>
            {
                return 0.08f;
            }, true, GroupClickAnswer, Words.Length);
            PlayAnswer(0.4f);
            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                {
                    UIName = UIDefine.Name.IdiomXiuLianExplain,
                    ShowParams = new object[]{this}
                });   
            }, 0.4f);
        }

        private void PlayAnswer(float time = 0.6f)
        {
            for (var i = 0; i < Answers.Length; i++)
            {
                PlayAnswerTween(TweenType.Hide, i, time);
            }
        }
        /// <summary>
        /// The reward is only given when the saved elapsed time is at most 60. A missing template
        /// row ends the method without any animation.
        /// </summary>
        private void GetXiuLianReward()
        {
            if (Model.IdiomActivity.XiuLianUseTime <= 60)
            {
                var rewardId = Model.IdiomActivity.GetXiuLianRewardTemplateId();
                var templateRow = ManagerMediator.DataManager.GetTableData<TableTemplateXiuLian>(rewardId);
                if (templateRow == null)
                {
                    return;
                }
                TableTemplateDianGuWord wordTemplate = null;
                // Only the activation-ticket item picks a random word, and one random character
                // position within that word is recorded in the activity. wordIndex stays -1 for
                // any other item, and the success view then gets null instead of a character.
                if (templateRow.ItemId == (int)TemplateItemId.IdiomDianGuJiHuoQuan)
                {
                    wordTemplate = Model.IdiomActivity.GetRandomIdiomDianGuWord();
                }
                var wordIndex = -1;
                if (wordTemplate != null)
                {
                    wordIndex = UnityEngine.Random.Range(0, wordTemplate.Idiom.Length);
                    Model.IdiomActivity.SetIdiomDianGuDictionary(wordTemplate, wordIndex);
                }

                GameObjectHelper.SetActiveSilent(RewardPosTween.gameObject, true);
                // The chest is placed at a fixed anchor, shown closed, pulsed, swapped to open
                // after 1.2, and 0.1 later it is hidden and the success view opens with item id,
                // count, -1 and the chosen character.
                RewardPosTween.transform.localPosition = new Vector2(239, 426);
                RewardPosTween.PerformActing();
                RSpriteLoader.SetSprite(Reward, SpriteId.Image_DaBaoXiang_Guan);
                PlayRewardTween();
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    RSpriteLoader.SetSprite(Reward, SpriteId.Image_DaBaoXiang_Kai);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        GameObjectHelper.SetActiveSilent(RewardPosTween.gameObject, false);
                        Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
                        {
                            UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                            ShowParams = new object[]
                            {
                                templateRow.ItemId,
                                templateRow.Count,
                                -1,
                                wordIndex == -1 ? null : wordTemplate.Idiom[wordIndex].ToString()
                            }
                        });
                        
                    }, 0.1f);
                }, 1.2f);
            }
        }
        /// <summary>
        /// Configures the slot's tween for the requested variant, then plays it forward, or reverse
        /// when isOrder is false. Hide is not handled here, so it replays whatever settings the
        /// tween last had.
        /// </summary>
        public void PlayTween(TweenType tween, int index, bool isOrder = true)
        {
            var tweenData = WordTweens[index].TweenData;
            
            tweenData.LoopType = DG.Tweening.LoopType.Yoyo;
            tweenData.DoTweenType = DG.Tweening.Ease.OutSine;
            if (tween == TweenType.Error)
            {
                WordTweens[index].ActingType = ActingType.RectPosition;
                tweenData.Time = 0.05f;
                // Shake: yoyo between 3 units left of the current anchored position and the
                // position itself, five times at 0.05 each.
                tweenData.From = TweenRectTransform[index].anchoredPosition - new Vector2(3, 0);
                tweenData.To = TweenRectTransform[index].anchoredPosition + new Vector2(0, 0);
                tweenData.TweenCount = 5;
            }

            if (tween == TweenType.Right)
            {
                WordTweens[index].ActingType = ActingType.Scale;
                tweenData.Time = 0.1f;
                tweenData.From = Vector2.one;
                // Pulse to 1.1 and back once; PlayRight plays it reversed in its second pass.
                tweenData.To = new Vector2(1.1f, 1.1f);
                tweenData.TweenCount = 1;
            }

            if (tween == TweenType.RightTwo)
            {
                WordTweens[index].ActingType = ActingType.RectPosition;
                tweenData.Time = 0.06f;
                tweenData.From = TweenRectTransform[index].anchoredPosition;
                // Slides the word down by 30 from wherever it currently sits; InitData resets the
                // y offset so the next question starts level.
                tweenData.To = TweenRectTransform[index].anchoredPosition - new Vector2(0, 30);
                tweenData.TweenCount = 1;
            }

            if (tween == TweenType.Init)
            {
                WordTweens[index].ActingType = ActingType.Scale;
                tweenData.Time = 0.15f;
                tweenData.From = Vector2.zero;
                tweenData.To = Vector2.one;
                tweenData.TweenCount = 1;
            }
            
            
            if (isOrder)
            {
                WordTweens[index].PerformActing();
            }
            else
            {
                WordTweens[index].PerformReverseActing();
            }
        }
        
        /// <summary>
        /// Fades the slot background with an Alpha tween and, in parallel, drives the word text
        /// alpha with a linear 0.15 value tween, so text and background appear or vanish together.
        /// RGB is kept from the current color, so red or white from a click survives the fade.
        /// </summary>
        public void PlayWordBgTween(TweenType tween, int index)
        {
            var tweenData = WordBgTweens[index].TweenData;
            if (tween == TweenType.Init)
            {
                WordBgTweens[index].ActingType = ActingType.Alpha;
                tweenData.Time = 0.15f;
                tweenData.From = Vector4.zero;
                tweenData.To = Vector4.one;
                tweenData.TweenCount = 1;
                TweenBase.DoValueActing(value =>
                {
                    Words[index].color = new Vector4(Words[index].color.r, Words[index].color.g,
                        Words[index].color.b, value);
                }, 0, 1, 0.15f, DG.Tweening.Ease.Linear);
            }
            if (tween == TweenType.Hide)
            {
                WordBgTweens[index].ActingType = ActingType.Alpha;
                tweenData.Time = 0.15f;
                tweenData.From = Vector4.one;
                tweenData.To = Vector4.zero;
                tweenData.TweenCount = 1;
                TweenBase.DoValueActing(value =>
                {
                    Words[index].color = new Vector4(Words[index].color.r, Words[index].color.g,
                        Words[index].color.b, value);
                }, 1, 0, 0.15f, DG.Tweening.Ease.Linear);
            }

            tweenData.LoopType = DG.Tweening.LoopType.Yoyo;
            tweenData.DoTweenType = DG.Tweening.Ease.OutSine;
            WordBgTweens[index].PerformActing();
        }

        /// <summary>
        /// Init grows an answer from zero to full scale and Hide shrinks it to zero, both over
        /// time; other variants replay the previous settings.
        /// </summary>
        public void PlayAnswerTween(TweenType tween, int index, float time = 0.6f)
        {
            if (tween == TweenType.Hide)
            {
                AnswerTweens[index].ActingType = ActingType.Scale;
                AnswerTweens[index].TweenData.Time = time;
                AnswerTweens[index].TweenData.From = Vector2.one;
                AnswerTweens[index].TweenData.To = Vector2.zero;
                AnswerTweens[index].TweenData.TweenCount = 1;
            }

            if (tween == TweenType.Init)
            {
                AnswerTweens[index].ActingType = ActingType.Scale;
                AnswerTweens[index].TweenData.Time = time;
                AnswerTweens[index].TweenData.From = Vector2.zero;
                AnswerTweens[index].TweenData.To = Vector2.one;
                AnswerTweens[index].TweenData.TweenCount = 1;
            }
            
            var tweenData = AnswerTweens[index].TweenData;
            tweenData.LoopType = DG.Tweening.LoopType.Yoyo;
            tweenData.DoTweenType = DG.Tweening.Ease.OutSine;
            AnswerTweens[index].PerformActing();
        }

        /// <summary>
        /// Chest pulse: scale from 0.4 to 1 with yoyo, repeated three times at 0.45 each.
        /// </summary>
        private void PlayRewardTween()
        {
            RewardTween.TweenData.Time = 0.45f;
            RewardTween.TweenData.From = new Vector2(0.4f, 0.4f);
            RewardTween.TweenData.To = Vector2.one;
            RewardTween.TweenData.LoopType = DG.Tweening.LoopType.Yoyo;
            RewardTween.TweenData.DoTweenType = DG.Tweening.Ease.OutSine;
            RewardTween.TweenData.TweenCount = 3;
            RewardTween.PerformActing();
        }
        
        /// <summary>
        /// The countdown and every task group are stopped so queued delays and loops cannot run
        /// against a hidden view or keep writing use time.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            StopTime();
            ManagerMediator.TaskQueueManager.StopGroup(GroupInit);
            ManagerMediator.TaskQueueManager.StopGroup(GroupClickAnswer);
            ManagerMediator.TaskQueueManager.StopGroup(GroupGuang);
        }
    }
}
