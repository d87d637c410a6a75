/*
 * Opens the XianYou catalogue by passing the template id list and the type-to-header-index
 * dictionary from TableTemplateGodFriends to a multi-element scroll view. The scroll view counts
 * cells from the id list and assigns each cell a kind in GetElementIndexFunc. It then hands each
 * cell its id, the dictionary, MaxPerLine and its index, so IdiomXianYouTuJianElementView can
 * place the headers and offsets.
 */
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using com.bribevex.Context.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXianYouTuJianUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Cancel")]
        public EventTriggerListener Cancel;

        [AutoUIInject("Panel/ScrollView")]
        public XianYouTuJianScrollView ScrollView;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            List<int> templates = TableTemplateGodFriends.GodFriendsTemplates;
            Dictionary<string, int> showTitleIndexDic = TableTemplateGodFriends.GodFriendsTypeShowTitleIndexDic;
            ScrollView.Init(templates, showTitleIndexDic);
        }

        public class XianYouTuJianScrollView : UIScrollMultiElementView
        {
            private List<int> _templates;
            private Dictionary<string, int> _showTitleIndexDic;
            public XianYouTuJianScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate = null) : base(elementViewTransform, onClickDelegate) { }

            public void Init(List<int> templates, Dictionary<string, int> showTitleIndexDic)
            {
                // The fields are set before InitUIWrapContent because the overrides below read
                // them.
                _templates = templates;
                _showTitleIndexDic = showTitleIndexDic;
                InitUIWrapContent();
            }

            public override string GetElementPrefabResourcePath()
            {
                return PathUtils.IdiomXianYouTuJianElementViewResourcePath;
            }

            /// <summary>
            /// Returns 1 for cells before their type's header index plus MaxPerLine, and 0 for -1
            /// padding and for later cells. With header index 8 and MaxPerLine 4, cell 11 gets 1
            /// and cell 12 gets 0.
            /// </summary>
            public override int GetElementIndexFunc(int dataIndex)
            {
                if (_templates[dataIndex] == -1)
                    return 0;
                var template = ManagerMediator.DataManager.GetTableData<TableTemplateGodFriends>(_templates[dataIndex]);
                if (dataIndex >= _showTitleIndexDic[template.Type] + UiMultiWrapContent.MaxPerLine)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }

            public override int ElementCount()
            {
                return _templates.Count;
            }

            public override void OnInitializeElement(GameObject go, int elementIndex)
            {
                // A null object or an out-of-range index returns early before the list is indexed.
                if (null == go || elementIndex < 0 || elementIndex >= ElementCount())
                    return;
                go.TouchAutoInjectUI<IdiomXianYouTuJianElementView>().Refresh(_templates[elementIndex], _showTitleIndexDic, UiMultiWrapContent.MaxPerLine, elementIndex);
            }
        }
    }
}
