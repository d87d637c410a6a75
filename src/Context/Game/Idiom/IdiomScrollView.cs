/*
 * Scrolling list of idiom entries on the fill-in-the-blank success screen. Init stores the view
 * and IdiomData, then builds the wrapped content and sets the scrollbar position. The element
 * count is the length of the idiom list, and each element is refreshed with its index and the
 * shared data.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomScrollView : UIScrollElementView
    {
        private IdiomData _idiomData;
        private IdiomFillInTheBlankSuccessUIView _view;

        public IdiomScrollView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        /// <summary>
        /// _idiomData is set before InitUIWrapContent because ElementCount reads it and would fail
        /// on null.
        /// </summary>
        public void Init(IdiomFillInTheBlankSuccessUIView view, IdiomData idiomData, int scrollbarValue = 0)
        {
            _view = view;
            _idiomData = idiomData;
            InitUIWrapContent(null, false);
            SetScrollbarValue(scrollbarValue, 0.0f);
        }

        public override string GetElementPrefabResourcePath()
        {
            return PathUtils.IdiomElementViewResourcePath;
        }

        public override int ElementCount()
        {
            return _idiomData.Idioms.Count;
        }

        public override void OnInitializeElement(GameObject go, int elementIndex)
        {
            AutoInjectUI.TouchAutoInjectUI<IdiomElementView>(go).Refresh(_view, elementIndex, _idiomData);
        }
    }
}
