/*
 * Fills the reward-result panel from four positional show parameters and grants the item to the
 * model. The parameters are item id, count as a float, XunXian id and word. One of three displays
 * is chosen. A XianYou item with a XunXian id plays a timed spine reveal. The word item with a
 * non-empty word shows that word. Anything else shows the icon, name and count from the item
 * table. The item is added through Model.AddItem only when no word was passed.
 */
using com.bribevex.SDK.UI;
using UnityEngine.UI;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.ChannelSDK;
using Spine.Unity;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomGetSomethingSuccessUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Ok")] public EventTriggerListener Ok;
        [AutoUIInject("Panel/Guang")] public GameObject Guang;
        [AutoUIInject("Panel/Icon")] public Image Icon;
        [AutoUIInject("Panel/Value")] public Text Value;
        [AutoUIInject("Panel/Title/Value")] public Text Title;
        [AutoUIInject("Panel/XunXianTitle")] public Image XunXianTitle;
        [AutoUIInject("Panel/XianYou")] public GameObject XianYou;
        [AutoUIInject("Panel/XianYou/Player")] public SkeletonGraphic PlayerSpine;
        [AutoUIInject("Panel/XianYou/PlayerEffect")] public GameObject PlayerEffect;
        [AutoUIInject("Panel/XianYou/PlayerEffect/PlayerEffect")] public SkeletonGraphic PlayerEffectSpine;
        [AutoUIInject("Panel/Word")] public GameObject Word;
        [AutoUIInject("Panel/Word/Value")] public Text WordText;
        
        /// <summary>
        /// True when the third show parameter is positive; for example, 0 gives false. It decides
        /// whether the XunXian title is shown and, together with the XianYou item, whether the
        /// spine reveal runs.
        /// </summary>
        public bool IsXunXian;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The opener must pass the parameters in this order and with these types: index 0 item
            // id (int), 1 count (float), 2 XunXian id (int), 3 word (string).
            int itemId = ShowParams.GetParam<int>(0);
            float count = ShowParams.GetParam<float>(1);
            int xunXianId = ShowParams.GetParam<int>(2);
            string word = ShowParams.GetParam<string>(3);
            
            IsXunXian = xunXianId > 0;
            GameObjectHelper.SetActiveSilent(XunXianTitle.gameObject, IsXunXian);
            //判断是不是显现道具
            bool isXianYou = itemId == IdiomModel.XianYouItemId;
            GameObjectHelper.SetActiveSilent(XianYou, isXianYou);
            //判断是不是天子格道具
            bool isWord = itemId == IdiomActivity.IdiomDianGuWordItemId;
            //判断是不是获取到了单个字 而不是单个天字格
            bool isGetWord = !string.IsNullOrEmpty(word);
            GameObjectHelper.SetActiveSilent(Word, isWord);
            // The icon and the count text are shown only for plain items; both are hidden for the
            // XianYou item and for the word item.
            GameObjectHelper.SetActiveSilent(Icon.gameObject, !isXianYou && !isWord);
            GameObjectHelper.SetActiveSilent(Value.gameObject, !isXianYou && !isWord);
            if (IsXunXian)
            {
                RSpriteLoader.SetSprite(XunXianTitle,isXianYou
                    ? SpriteId.Panel_XunXianChengGong_ChengGongJieMu_XianYouChuXian
                    : SpriteId.Panel_XunXianChengGong_ChengGongJieMu_HuoDeDaoJu);
            }
            // Both conditions are needed; a XianYou item without a positive XunXian id falls
            // through to the later branches.
            if (IsXunXian & isXianYou)
            {
                TableTemplateGodFriends table = ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(xunXianId);
                // A missing row returns here, which also skips AddItem and the ItemGet sound at
                // the end of the method.
                if (table == null)
                {
                    return;
                }
                ManagerMediator.AudioManager.PlayAudio(AudioId.LevelUp);
                // The glow and the player spine start hidden while the effect spine plays; the
                // delayed action below reveals them.
                GameObjectHelper.SetActiveSilent(Guang,false);
                GameObjectHelper.SetActiveSilent(PlayerEffect,true);
                PlayerEffectSpine.Initialize(true);
                GameObjectHelper.SetActiveSilent(PlayerSpine.gameObject, false);
                Model.SetIdiomXianYouSpine(PlayerSpine, table.RenWu);
                // Timeline: at 2.9 s the glow and the player spine are shown, and 0.7 s after
                // that, about 3.6 s after the panel opens, the effect object is hidden.
                ManagerMediator.TaskQueueManager.DelayAction(() =>
                {
                    GameObjectHelper.SetActiveSilent(Guang,true);
                    GameObjectHelper.SetActiveSilent(PlayerSpine.gameObject,true);
                    ManagerMediator.TaskQueueManager.DelayAction(() =>
                    {
                        GameObjectHelper.SetActiveSilent(PlayerEffect,false);
                    },0.7f);
                },2.9f);

                Title.text = ManagerMediator.TextDict.GetString(TextDictType.JieJiaoXianYou, table.RenWuName);
                AllSDKManager.FriendReport("XianYou",table.RenWuName);
            }
            else if (isWord & isGetWord)
            {
                // This branch is reached only for the word item with a non-empty word; the title
                // and the word text show the word itself instead of a table item name.
                GameObjectHelper.SetActiveSilent(Guang,true);
                RSpriteLoader.SetSprite(Icon,SpriteId.Panel_JieShi_TianZiGe);
                Title.text = ManagerMediator.TextDict.GetString(TextDictType.HuoDe, word);
                WordText.text = word;
            }
            else
            {
                GameObjectHelper.SetActiveSilent(Guang,true);
                TableTemplateItem tableItem = ManagerMediator.DataManager.GetTableData<TableTemplateItem>(itemId);
                if (tableItem == null)
                {
                    return;
                }
                RSpriteLoader.SetSprite(Icon, tableItem.BigSpriteId);
                Title.text = ManagerMediator.TextDict.GetString(TextDictType.HuoDe, tableItem.Name);
                LanguageManager.SetText(Value, ManagerMediator.TextDict.GetString(TextDictType.Multiply, count));
            }

            // Any non-empty word skips AddItem, whichever branch ran; a plain item id passed with
            // a word still shows the item but grants nothing here.
            if (!isGetWord)
            {
                Model.AddItem(itemId, count, xunXianId);
            }
            
            ManagerMediator.AudioManager.PlayAudio(AudioId.ItemGet);
        }

    }
}
