/*
 * Holds the draw screen and the role level list. XunXian asks the model for a draw template, reads
 * its table row, saves, and opens the get-something screen with the item, count and role id. Each
 * level row marks the player's current level and locks higher ones. The level-up mediator closes
 * its screen on Cancel.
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
    /// 寻仙：点一个寻仙按钮抽一次，结果在获得界面显示
    /// </summary>
    public class IdiomXunXianUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Xun?", 1, 3)]
        public EventTriggerListener[] XunButtons;

        public void XunXian(int index)
        {
            // The model picks the template id; a missing table row ends the draw before anything
            // is saved or shown.
            var templateId = Model.GetChouXianYouTemplateId();
            var template = ManagerMediator.DataManager.GetTableData<TableTemplateChouXianYou>(templateId);
            if (null == template)
            {
                return;
            }
            // A role id is drawn only when the item is the XianYou item; otherwise -1 is passed to
            // the result screen.
            var godFriendId = template.ItemId == IdiomModel.XianYouItemId ? Model.GetGodFriendId() : -1;
            // Saved after the model calls, so the draw result is stored before the result screen
            // opens.
            Model.SaveData();
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam
            {
                UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                ShowParams = new object[] { template.ItemId, template.Count, godFriendId }
            });
        }
    }

    /// <summary>
    /// 升级列表的一级：名字、需要的关卡，当前等级标出
    /// </summary>
    public class IdiomRoleLevelUpElementView : AutoInjectUI
    {
        [AutoUIInject("Name")]
        public Text Name;
        [AutoUIInject("Level")]
        public Text Level;
        [AutoUIInject("Current")]
        public GameObject Current;
        [AutoUIInject("Lock")]
        public GameObject Lock;

        public void Refresh(TableTemplateRole template, int level)
        {
            LanguageManager.SetText(Name, template.Name);
            LanguageManager.SetText(Level, ManagerMediator.TextDict.GetString(TextDictType.LevelCount, template.FinishLevel));
            // Example: with level 3, the row for level 3 is marked current, level 4 and above show
            // the lock, and lower levels show neither.
            Current.SetActiveSilent(template.Level == level);
            Lock.SetActiveSilent(template.Level > level);
        }
    }

    public class IdiomRoleLevelUpUIMediator : IdiomBaseUIMediator
    {
        [Inject] public IdiomRoleLevelUpUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Cancel, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Mirrors OnRegister: removes the click listener and drops the action table after the
            // base teardown.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
