/*
 * Shows the idiom activity hub and opens its child panels. On show, it sets the activity's
 * back-open flag and marks the challenge entry as locked below level 18. The three event methods
 * are called by the mediator, and each dispatches an open request by panel name. Only the
 * challenge method checks the level first. The private Test method simulates a challenge reward
 * for a fixed template, but nothing shown in this file calls it.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using System;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomActivityUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public SDK.UI.EventTriggerListener Quit;
        [AutoUIInject("Panel/Idiom")]
        public SDK.UI.EventTriggerListener IdiomDianGu;
        [AutoUIInject("Panel/Content/XiuLian")]
        public SDK.UI.EventTriggerListener XiuLian;
        [AutoUIInject("Panel/Content/TiaoZhan")]
        public SDK.UI.EventTriggerListener TiaoZhan;
        [AutoUIInject("Panel/Content/TiaoZhan/WeiKaiQi")]
        public GameObject WeiKaiQi;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            Model.IdiomActivity.IsActivityBackOpen = true;
            // WeiKaiQi is shown while Model.Level is below 18 and hidden from 18 up. For example,
            // level 17 shows it and level 18 hides it. IdiomTiaoZhanEvent uses the same bound, so
            // the two must change together.
            SDK.GameObjectHelper.SetActiveSilent(WeiKaiQi, !(Model.Level >= 18));
        }

        public void IdiomDianGuEvent()
        {
            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.IdiomDianGu });
        }

        public void IdiomTiaoZhanEvent()
        {
            // Below level 18 the click plays its sound in the mediator but opens nothing.
            if (Model.Level < 18) return;
            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.IdiomTiaoZhan });
        }

        public void XiuLianEvent()
        {
            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.IdiomXiuLian });
        }

        /// <summary>
        /// Loads challenge template 4. If its reward item is the DianGu activation ticket, it picks
        /// a random idiom and a random character within it and records that pair. It then opens the
        /// success panel with the item id, count, -1 and the chosen character, or null when no
        /// idiom was picked.
        /// </summary>
        private void Test()
        {
            int templateId = 4;
            var tiaoZhanTemp = ManagerMediator.DataManager.GetTableData<TableTemplateTiaoZhan>(templateId);
            if (tiaoZhanTemp == null)
                return;
            TableTemplateDianGuWord wordTemp = null; // 奖励该成语
            if (tiaoZhanTemp.ItemId == (int)TemplateItemId.IdiomDianGuJiHuoQuan)
                wordTemp = Model.IdiomActivity.GetRandomIdiomDianGuWord();
            int wordIndex = -1;
            if (wordTemp != null)
            {
                // Integer Random.Range excludes the upper bound, so a four-character idiom yields
                // an index from 0 to 3.
                wordIndex = UnityEngine.Random.Range(0, wordTemp.Idiom.Length);
                Model.IdiomActivity.SetIdiomDianGuDictionary(wordTemp, wordIndex);
            }
            UISignalManager.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomGetSomethingSuccess,
                ShowParams = new object[] { tiaoZhanTemp.ItemId, tiaoZhanTemp.Count, -1, wordIndex == -1 ? null : wordTemp.Idiom[wordIndex].ToString() }
            });
        }
    }
}
