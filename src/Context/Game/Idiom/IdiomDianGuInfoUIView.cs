/*
 * Shows the detail panel for one idiom card. It has four character slots, each locked or unlocked
 * by the player's stored count for that character, plus the explanation texts and a reward area.
 * InitAfterShow reads the template and the parent list view from ShowParams, calls Refresh, then
 * fills the texts and restacks the scroll content. Refresh derives the lock states, whether the
 * Get button shows, and the first-reward flag from IdiomActivity.IdiomDianGuDictionary. GetReward
 * acts on the flag Refresh left in _isFirstReward, updates the model, redraws through Refresh, and
 * re-initialises the parent list.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomDianGuInfoUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")] public EventTriggerListener Quit;
        /// <summary>
        /// Refresh indexes Icons, PinYins, WordBgs, Words, NumBg and Nums in parallel up to
        /// Icons.Length, so each of these arrays must be at least as long as Icons.
        /// </summary>
        [AutoUIInject("Panel/Icons/Icon?", 1, 4)] public Image[] Icons;
        [AutoUIInject("Panel/Icons/Icon?", 1, 4)] public Tween[] IconTweens;
        [AutoUIInject("Panel/Lines")] public Tween Lines;
        [AutoUIInject("Panel/PinYin/?", 1, 4)] public Text[] PinYins;
        [AutoUIInject("Panel/Words/Word?", 1, 4)] public Image[] WordBgs;
        [AutoUIInject("Panel/Words/Word?/Value", 1, 4)] public Text[] Words;
        [AutoUIInject("Panel/Words/Word?/Nums", 1, 4)] public GameObject[] NumBg;
        [AutoUIInject("Panel/Words/Word?/Nums/Value", 1, 4)] public Text[] Nums;
        [AutoUIInject("Panel/Reward")] public Image RewardBg;
        [AutoUIInject("Panel/Reward/Get")] public EventTriggerListener GetButton;
        [AutoUIInject("Panel/Reward/First")] public GameObject First;
        [AutoUIInject("Panel/Reward/NotFirst")] public GameObject NotFirst;
        [AutoUIInject("Panel/Explain")] public Text Idiom;
        [AutoUIInject("Panel/ExplainScrollView/Viewport/Content")] public RectTransform ExplainRectTransform;
        [AutoUIInject("Panel/ExplainScrollView/Viewport/Content/Explain")] public Text Explain;
        [AutoUIInject("Panel/ExplainScrollView/Viewport/Content/Source")] public Text Source;
        [AutoUIInject("Panel/ExplainScrollView/Viewport/Content/DianGu")] public Text DianGu;

        /// <summary>
        /// Written by Refresh and read by GetReward to choose between the fixed first reward and
        /// the table-driven one.
        /// </summary>
        private bool _isFirstReward;
        private TableTemplateDianGuWord _template;

        /// <summary>
        /// Parent list view passed as ShowParams index 1; GetReward calls its Init after a reward
        /// only when it is not null.
        /// </summary>
        private IdiomDianGuUIView _view;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // ShowParams order is 0 for the template and 1 for the parent view; Refresh and the
            // text setup below read _template, so it must be assigned first.
            _template = ShowParams.GetParam<TableTemplateDianGuWord>(0, null);
            _view = ShowParams.GetParam<IdiomDianGuUIView>(1, null);
            Refresh();
            LanguageManager.SetText(Idiom, _template.Idiom);
            LanguageManager.SetText(Explain, ManagerMediator.TextDict.GetString(TextDictType.IdiomExplain, _template.Explain));
            LanguageManager.SetText(Source, ManagerMediator.TextDict.GetString(TextDictType.IdiomSource, _template.Source));
            LanguageManager.SetText(DianGu, ManagerMediator.TextDict.GetString(TextDictType.IdiomSource, _template.DianGu));
            // Runs after all four texts are set, so the children are stacked using their new
            // contents.
            RectTransformHelper.SortChildrenPositionVertically(ExplainRectTransform);
        }

        private void Refresh()
        {
            RoleSetting.IdiomDianGuData idiomDianGuData = null;
            IdiomDianGuCollectionSerializableDictionary dict = Singleton<IdiomModel>.Instance.IdiomActivity.IdiomDianGuDictionary;
            bool isCollected = false;
            // Starts true and is cleared when there is no record or any stored count is zero or
            // less; a record with an empty WordNums list leaves it true.
            bool isFullWord = true;
            if (dict.ContainsKey(_template.TemplateId))
            {
                idiomDianGuData = dict[_template.TemplateId];
                isCollected = idiomDianGuData.IsCollected;
                for (int i = 0; i < idiomDianGuData.WordNums.Count; i++)
                {
                    if (idiomDianGuData.WordNums[i] <= 0)
                    {
                        isFullWord = false;
                    }
                }
            }
            else
            {
                isFullWord = false;
            }

            for (int i = 0; i < Icons.Length; i++)
            {
                // A slot is locked when there is no record or its count is not positive; for
                // example WordNums {2,0,1,3} locks only index 1.
                bool isLock = idiomDianGuData == null || !(idiomDianGuData.WordNums[i] > 0);
                // Once the idiom is collected, every slot shows the real icon even if locked;
                // otherwise locked slots get the placeholder from MoRenIcon with a 1-based index.
                RSpriteLoader.SetSprite(Icons[i], isCollected || !isLock ? Model.IdiomActivity.DianGuIcon(_template.Icon, i + 1) : MoRenIcon(i + 1));
                // PinYin is split on single spaces, one syllable per slot, and Idiom is indexed by
                // character, so both need an entry for each slot index.
                LanguageManager.SetText(PinYins[i], _template.PinYin.Split(' ')[i]);
                PinYins[i].color = isLock ? Color.gray : Color.black;
                RSpriteLoader.SetSprite(WordBgs[i], isLock ? SpriteId.IdiomDianGuWord0 : SpriteId.IdiomDianGuWord1);
                LanguageManager.SetText(Words[i], _template.Idiom[i].ToString());
                Words[i].color = isLock ? Color.gray : Color.black;
                GameObjectHelper.SetActiveSilent(NumBg[i], !isLock);
                // The count label is only written for unlocked slots; locked slots just hide its
                // background.
                if (!isLock)
                {
                    Nums[i].text = ManagerMediator.TextDict.GetString(TextDictType.Multiply, idiomDianGuData.WordNums[i]);
                }
            }

            // With no record at all, the first reward is treated as still pending.
            _isFirstReward = idiomDianGuData == null || idiomDianGuData.IsFirstReward;
            GameObjectHelper.SetActiveSilent(GetButton.gameObject, isFullWord);
            GameObjectHelper.SetActiveSilent(First, _isFirstReward);
            GameObjectHelper.SetActiveSilent(NotFirst, !_isFirstReward);
            if (!_isFirstReward)
            {
                // When the not-first reward shows, it is moved sideways: x is -99 when the Get
                // button is visible and -38 when it is not; y is kept.
                NotFirst.transform.localPosition = new Vector2(isFullWord ? -99 : -38, NotFirst.transform.localPosition.y);
            }

            // The collect effect plays when the idiom is collected and either there is no record
            // or IsFirstGet is set. CollectedEffect then marks the record through the model, so
            // later calls take the else branch, where Lines stays visible only while not
            // collected.
            if ((idiomDianGuData == null || idiomDianGuData.IsFirstGet) && isCollected)
            {
                CollectedEffect();
            }
            else
            {
                GameObjectHelper.SetActiveSilent(Lines.gameObject, !isCollected);
            }

            RSpriteLoader.SetSprite(RewardBg, isFullWord ? SpriteId.IdiomDianGuEnd0 : SpriteId.IdiomDianGuEnd1);
        }

        /// <summary>
        /// Fades all icons out over 0.55 s, then after a 0.55 s delay fades them back in over 0.4
        /// s. The line tween plays meanwhile and hides itself when it stops.
        /// </summary>
        private void CollectedEffect()
        {
            for (int i = 0; i < Icons.Length; i++)
            {
                PlayAlpha(Icons[i], 1f, 0f, 0.55f);
            }

            ManagerMediator.TaskQueueManager.DelayAction(() =>
            {
                for (int i = 0; i < Icons.Length; i++)
                {
                    PlayAlpha(Icons[i], 0f, 1f, 0.4f);
                }
            }, 0.55f);

            GameObjectHelper.SetActiveSilent(Lines.gameObject, true);
            Lines.PerformActing();
            Lines.OnStop.AddListener(() =>
            {
                GameObjectHelper.SetActiveSilent(Lines.gameObject, false);
                Lines.KillActing();
            });
            // Marks the record so later Refresh calls skip this effect.
            Model.IdiomActivity.SetIdiomDianGuDictionaryFirstGet(_template);
        }

        private void PlayAlpha(Image icon, float start, float end, float time)
        {
            // Tweens only the alpha channel from start to end over time seconds, keeping the
            // icon's current RGB.
            TweenBase.DoValueActing(value =>
            {
                icon.color = new Vector4(icon.color.r, icon.color.g, icon.color.b, value);
            }, start, end, time);
        }

        private string MoRenIcon(int index)
        {
            return $"Image_ShouJi_ZheDang{index}";
        }

        /// <summary>
        /// The first reward is a fixed item id and count. Later rewards come from the
        /// TableTemplateDianGu row whose id the model returns. If that row is missing, the method
        /// returns before any UI or model change.
        /// </summary>
        public void GetReward()
        {
            int itemId = -1;
            float count = -1f;
            if (_isFirstReward)
            {
                itemId = 4;
                count = 10f;
            }
            else
            {
                int id = Model.IdiomActivity.GetDianGuRewardTemplateId();
                TableTemplateDianGu template = ManagerMediator.DataManager.GetTableData<TableTemplateDianGu>(id);
                if (template == null)
                {
                    return;
                }

                itemId = template.ItemId;
                count = (int)template.Count;
            }

            // The success panel receives item id and count as ShowParams in that order.
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = Context.UI.UIDefine.Name.IdiomGetSomethingSuccess,
                ShowParams = new object[] { itemId, count }
            });
            // The model is updated before Refresh so the redraw reads the new first-reward flag
            // and word counts. The parent list is re-initialised afterwards so its cells match.
            Model.IdiomActivity.SetIdiomDianGuDictionaryFirstGetReward(_template);
            Model.IdiomActivity.SetIdiomDianGuDictionaryWordNum(_template);
            Refresh();
            if (_view != null)
            {
                _view.Init();
            }
        }
    }
}
