/*
 * Shows a scrolling list of level templates for either the player role or the home, depending on
 * the first show parameter. When shown, the view takes the template list for that type, sorts it
 * from highest Level to lowest, picks the title text by type and calls RefreshPanel. RefreshPanel
 * reads the matching current level from the model and passes the list and level to the nested
 * RoleScrollView. That scroll view builds its rows, focuses on the current level and fills each
 * row with its template and the level.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using com.bribevex.Context.UI;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomRoleLevelUpUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;

        [AutoUIInject("Panel/Title/Value")]
        public UnityEngine.UI.Text Title;

        [AutoUIInject("Panel/ScrollView")]
        public RoleScrollView ScrollView;

        private IdiomYangChengType _type;
        private List<TableTemplateRole> _templates;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // A missing first parameter falls back to PLAYER, which also selects the hero title
            // and Model.RoleLevel below.
            _type = ShowParams.GetParam(0, IdiomYangChengType.PLAYER);
            _templates = TableTemplateRole.RoleTemplates[_type];
            // Descending order puts the highest level first; the Focus call in RoleScrollView.Init
            // counts on this order.
            _templates.Sort((a, b) => {
                return b.Level.CompareTo(a.Level);
            });
            Title.text = ManagerMediator.TextDict.GetString(_type == IdiomYangChengType.PLAYER ? TextDictType.HeroTitle : TextDictType.HomeLevelUpTitle);
            RefreshPanel();
        }

        public void RefreshPanel()
        {
            // The level is read again on each call, so calling RefreshPanel again rebuilds the
            // list around the model's current level.
            var level = _type == IdiomYangChengType.PLAYER ? Model.RoleLevel : Model.HomeLevel;
            ScrollView.Init(_templates, level);
        }

        public class RoleScrollView : UIScrollElementView
        {
            private List<TableTemplateRole> _roleTemplates;
            private int _level;

            public RoleScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate = null) : base(elementViewTransform, onClickDelegate) { }

            public void Init(List<TableTemplateRole> RoleTemplates, int level)
            {
                // The fields are set before InitUIWrapContent because ElementCount and
                // OnInitializeElement read them.
                _roleTemplates = RoleTemplates;
                _level = level;
                // With the list sorted high to low, Focus gets Count - level + 1: for 10 templates
                // and level 3 it receives 8.
                InitUIWrapContent();
                ((UISmartScrollViewContent)UIWrapContent).Focus(RoleTemplates.Count - _level + 1);
            }

            public override string GetElementPrefabResourcePath()
            {
                return PathUtils.IdiomRoleLevelUpElementViewResourcePath;
            }

            public override int ElementCount()
            {
                return _roleTemplates.Count;
            }

            public override void OnInitializeElement(GameObject go, int elementIndex)
            {
                // A null object or an index outside 0..ElementCount()-1 returns early instead of
                // indexing the list.
                if (null == go || elementIndex < 0 || elementIndex >= ElementCount())
                    return;

                go.TouchAutoInjectUI<IdiomRoleLevelUpElementView>().Refresh(_roleTemplates[elementIndex], _level);
            }
        }
    }
}
