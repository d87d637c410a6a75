/*
 * One letter cell of the idiom grid. A cell shows a fixed letter (Exist), a blank the player fills
 * (Empty, Sign), or a checked letter (Answer, Error), and it may carry a barrier. Clicking a
 * fillable cell makes it the view's selected cell, first returning any letter placed there.
 * SetAnswer places a letter taken from an answer tile, and CancelSign gives it back. SetWord maps
 * each state to a background sprite, a text colour and an optional tween. The first barrier and
 * the first error ever shown open a one-off beginner guide whose flag is saved in the game record.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomWordElementView : AutoInjectUI
    {
        /// <summary>
        /// In PlayTween, Right selects a scale pop and Error a horizontal shake.
        /// </summary>
        public enum TweenType
        {
            Right,
            Error,
            Barrier,
        }

        [AutoUIInject(true)]
        public SDK.UI.EventTriggerListener Click;
        [AutoUIInject("Tween")]
        public RectTransform TweenRectTransform;
        [AutoUIInject("Tween")]
        public Tween Tween;
        [AutoUIInject("Tween/BG")]
        public Image BG;
        [AutoUIInject("Tween/Barrier")]
        public Image Barrier;
        [AutoUIInject("Tween/Word")]
        public Text Word;

        public IdiomData Data;
        public IdiomWord IdiomWord;
        public int Index;
        private IdiomFillInTheBlankUIView _view;
        /// <summary>
        /// Answer tile whose letter is currently placed here; null when the cell holds no placed
        /// letter.
        /// </summary>
        public IdiomAnswerElementView IdiomAnswerView;

        protected override void OnRegister()
        {
            base.OnRegister();
            ViewEventTriggerActions.Add(Click, () =>
            {
                _view.SetBeginnerGuid(-1, false, Vector2.zero);
                LogManager.LogWarning("index==", Index);
                // A non-answer cell gets past this check only if it is a barrier not yet ignored;
                // fixed letters and cleared barriers return here.
                if (!Data.IsAnswer(Index))
                {
                    if (!Data.IsBarrier(Index) || (Data.IsBarrier(Index) && IdiomWord.IsIgnoreBarrier))
                    {
                        return;
                    }
                }
                // Finished or hinted cells cannot be changed by clicking.
                if (IdiomWord.IsDone || IdiomWord.IsHint)
                {
                    return;
                }
                ManagerMediator.AudioManager.PlayAudio(AudioId.Word);
                // Clicking a cell that already holds a placed letter returns that letter to its
                // tile, then selects the now-empty cell.
                if (IdiomWord.IsSignWord)
                {
                    CancelSign(true);
                }
                SetSelected();
            });
        }

        /// <summary>
        /// Reset runs after all fields are set because it reads Data, Index, IdiomWord and _view.
        /// </summary>
        public void Init(IdiomFillInTheBlankUIView view, int index, IdiomData data, IdiomWord word)
        {
            _view = view;
            Index = index;
            Data = data;
            IdiomWord = word;
            Reset();
        }

        /// <summary>
        /// isTween adds an animation for Exist, Answer and Error, and isHint only changes the Sign
        /// background. The text is set last in every state: SignWord while a letter is placed,
        /// otherwise the correct word.
        /// </summary>
        public void SetWord(IdiomWordState idiomWordState, bool isTween = false, bool isHint = false)
        {
            switch (idiomWordState)
            {
                case IdiomWordState.Empty:
                    Word.enabled = false;
                    RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_Kong, false);
                    break;
                case IdiomWordState.Exist:
                    Word.enabled = true;
                    RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_GuDing, false);
                    Word.color = Color.black;
                    if (isTween)
                    {
                        PlayTween(TweenType.Error);
                    }
                    break;
                case IdiomWordState.Sign:
                    // A done cell keeps its background and colour when Sign is requested.
                    if (!IdiomWord.IsDone)
                    {
                        Word.enabled = true;
                        RSpriteLoader.SetSprite(BG, isHint ? SpriteId.Panel_ChengYu_DengYu : SpriteId.Panel_ChengYu_XuanZe, false);
                        Word.color = Color.black;
                    }
                    break;
                case IdiomWordState.Answer:
                    Word.enabled = true;
                    RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_ZhengQue, false);
                    Word.color = Color.white;
                    if (isTween)
                    {
                        PlayTween(TweenType.Right);
                    }
                    break;
                case IdiomWordState.Error:
                    if (!IdiomWord.IsDone && !IdiomWord.IsHint)
                    {
                        // The first error ever shown sets the saved flag and opens guide 2 at this
                        // cell; later errors skip this step.
                        if (!UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstError)
                        {
                            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstError = true;
                            _view.SetBeginnerGuid(2, true, transform.position);
                            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
                        }
                        Word.enabled = true;
                        RSpriteLoader.SetSprite(BG, SpriteId.Panel_ChengYu_XuanZe, false);
                        Word.color = Color.red;
                        if (isTween)
                        {
                            PlayTween(TweenType.Error);
                        }
                    }
                    break;
            }
            LanguageManager.SetText(Word, IdiomWord.IsSignWord ? IdiomWord.SignWord : IdiomWord.Word);
        }

        public void PlayTween(TweenType tween)
        {
            // Error moves the cell between 3 units left of its current position and the current
            // position, 0.05 s per leg, count 5, in yoyo mode.
            if (tween == TweenType.Error)
            {
                Tween.ActingType = SDK.ActingType.RectPosition;
                Tween.TweenData.Time = 0.05f;
                Tween.TweenData.From = TweenRectTransform.anchoredPosition - new Vector2(3.0f, 0.0f);
                Tween.TweenData.To = TweenRectTransform.anchoredPosition + new Vector2(0.0f, 0.0f);
                Tween.TweenData.TweenCount = 5;
                Tween.TweenData.LoopType = DG.Tweening.LoopType.Yoyo;
                Tween.TweenData.DoTweenType = DG.Tweening.Ease.OutSine;
            }
            else if (tween == TweenType.Right)
            {
                // Right scales from one toward x 1.1, y 1.2, 0.1 s per leg, count 2, in yoyo mode.
                Tween.ActingType = SDK.ActingType.Scale;
                Tween.TweenData.Time = 0.1f;
                Tween.TweenData.From = Vector4.one;
                Tween.TweenData.To = new Vector2(1.1f, 1.2f);
                Tween.TweenData.TweenCount = 2;
                Tween.TweenData.LoopType = DG.Tweening.LoopType.Yoyo;
                Tween.TweenData.DoTweenType = DG.Tweening.Ease.OutSine;
            }
            Tween.PerformActing();
        }

        /// <summary>
        /// Moves the view's single shared selection marker under this cell and centres it, so
        /// selecting a new cell moves the marker away from the old one.
        /// </summary>
        public void SetSelected()
        {
            _view.SelectedIndex = Index;
            _view.Selected.SetParent(RectTransform.transform);
            _view.Selected.anchoredPosition = Vector3.zero;
            _view.Selected.gameObject.SetActiveSilent(true);
        }

        /// <summary>
        /// Any previously placed tile is shown again before it is replaced, so replacing a letter
        /// puts the old tile back.
        /// </summary>
        public void SetAnswer(IdiomAnswerElementView idiomAnswerView, bool isHint = false)
        {
            if (IdiomAnswerView != null)
            {
                IdiomAnswerView.Show();
            }
            IdiomAnswerView = idiomAnswerView;
            IdiomWord.SignWord = IdiomAnswerView.IdiomWord.Word;
            SetWord(IdiomWordState.Sign, false, isHint);
        }

        /// <summary>
        /// With isShow false the tile stays hidden; with true, IdiomAnswerView must be non-null.
        /// </summary>
        public void CancelSign(bool isShow)
        {
            IdiomWord.CancelSign();
            SetWord(IdiomWordState.Empty);
            if (isShow)
            {
                IdiomAnswerView.Show();
            }
            IdiomAnswerView = null;
        }

        /// <summary>
        /// Answer cells start empty and hidden, and other cells show their fixed letter. The first
        /// barrier cell ever reset saves the flag and opens guide 1 at that cell.
        /// </summary>
        public void Reset()
        {
            IdiomWord.Reset();
            SetWord(Data.IsAnswer(Index) ? IdiomWordState.Empty : IdiomWordState.Exist);
            Word.enabled = !Data.IsAnswer(Index);
            var isBarrier = Data.IsBarrier(Index);
            Barrier.enabled = Data.IsBarrier(Index);
            IdiomAnswerView = null;
            if (isBarrier && !UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstDeblocking)
            {
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.BeginnerGuidFirstDeblocking = true;
                _view.SetBeginnerGuid(1, true, transform.position);
                UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
            }
        }

        public void ClearBarrier()
        {
            ManagerMediator.UIDynamicEffectManager.Open(SDK.UI.UIDynamicEffectName.SmokePuff, Tween.transform).Play((viewGameObject) =>
            {
            });

            // After this, the click handler treats the cell as a cleared barrier, so a non-answer
            // cell stops responding to clicks.
            Barrier.enabled = false;
            IdiomWord.IsIgnoreBarrier = true;
        }
    }
}
