/*
 * Adds toggle selection to a scrolling list whose wrap content is a UIToggleScrollViewContent. In
 * single mode the selection lives in the content's SingleSelectedIndex; in multi mode it lives in
 * the MultiSelected set, capped by a maximum count. Init stores the callbacks, seeds the set,
 * initialises the toggle content with OnSetElementToggle as its callback, builds the list, and
 * then reports the selection once. Each toggle event passes a range check and an optional veto
 * before SetElementToggle updates state and notifies listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    [Serializable]
    public abstract class UIScrollToggleElementView : UIScrollElementView
    {
        /// <summary>
        /// MultiSelected is null in single mode and a new set in multi mode, rebuilt on each Init.
        /// </summary>
        public HashSet<int> MultiSelected;
        private Action  _onSelectedChanged;
        /// <summary>
        /// Called with the data index and the toggle flag; a false result cancels the change.
        /// </summary>
        private Func<int, bool, bool> _surePreFunc;
        /// <summary>
        /// Caps how many indexes multi mode may hold. With the default 0, no new index can be
        /// added, and only indexes seeded through dataIndexs can be removed.
        /// </summary>
        private int _maxMultiToggleCount;

        public int SingleSelectedIndex
        {
            get { return UIToggleWrapContent.SingleSelectedIndex; }
        }

        public com.bribevex.SDK.UI.UIToggleScrollViewContent UIToggleWrapContent
        {
            get
            {
                // The as cast gives null when the base list content is not a
                // UIToggleScrollViewContent.
                return UIWrapContent as com.bribevex.SDK.UI.UIToggleScrollViewContent;
            }
        }

        protected UIScrollToggleElementView(Transform elementViewTransform, com.bribevex.SDK.UI.EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        protected void Init(Action onSelectedChanged = null, bool isSingleToggle = true, int defaultSingleSelectedIndex = -1, bool singleIsCanAllNoSelect = false, Func<int,bool,bool> surePreFunc = null,int maxMultiToggleCount = 0, List<int> dataIndexs = null, bool isNeedDestroyWhenDespawn = false)
        {
            _onSelectedChanged = onSelectedChanged;
            _maxMultiToggleCount = maxMultiToggleCount;
            _surePreFunc = surePreFunc;
            // Seeded indexes go into a HashSet, so duplicates in dataIndexs collapse; a null list
            // leaves the set empty.
            if (isSingleToggle)
            {
                MultiSelected = null;
            }
            else
            {
                MultiSelected = new HashSet<int>();
                if (null != dataIndexs)
                {
                    for (int i = 0; i < dataIndexs.Count; i++)
                    {
                        MultiSelected.Add(dataIndexs[i]);
                    }
                }
            }
            // The toggle content is configured before InitUIWrapContent builds the list;
            // OnSetElementToggle becomes the content's toggle callback.
            UIToggleWrapContent.Init(isSingleToggle, OnSetElementToggle, defaultSingleSelectedIndex, singleIsCanAllNoSelect);

            InitUIWrapContent(null, isNeedDestroyWhenDespawn);
            // This initial call lets listeners read the starting selection before any click.
            if (null != _onSelectedChanged)
            {
                _onSelectedChanged();
            }
        }

        protected void OnSetElementToggle(int dataIndex, bool isToggle)
        {
            // Valid indexes run from 0 to ElementCount() - 1; anything outside that range is
            // ignored without calling surePreFunc.
            if (dataIndex < 0 || dataIndex >= ElementCount())
            {
                return;
            }
            //surePreFunc攔截
            if (null != _surePreFunc && !_surePreFunc(dataIndex, isToggle))
            {
                return;
            }

            //单选和多选操作
            SetElementToggle(dataIndex, isToggle);
        }

        /// <summary>
        /// In single mode isToggle is the element's state before the click. A click on an off
        /// element (isToggle false) selects it: for index 3, SingleSelectedIndex becomes 3,
        /// listeners are notified, then SetToggle(3, true). A click on the selected element
        /// deselects it only when SingleIsCanAllNoSelect is true, which sets the index to -1. Multi
        /// mode ignores isToggle and flips membership instead.
        /// </summary>
        protected void SetElementToggle(int dataIndex, bool isToggle)
        {
            if (UIToggleWrapContent.IsSingleToggle)
            {
                //有且只有一个被选中的时候，不可再取消该被选中的Toggle
                if (isToggle && !UIToggleWrapContent.SingleIsCanAllNoSelect)
                {
                    return;
                }
                // In single mode the listener runs after the index changes but before SetToggle;
                // in multi mode the order is SetToggle, then the set update, then the listener.
                UIToggleWrapContent.SingleSelectedIndex = isToggle ? -1 : dataIndex;
                if (null != _onSelectedChanged)
                {
                    _onSelectedChanged();
                }
                UIToggleWrapContent.SetToggle(UIToggleWrapContent.SingleSelectedIndex, true);
            }
            else
            {
                // Full-set example with a cap of 2 and set {1, 4}: clicking 7 returns here, while
                // clicking 4 passes and removes it.
                if(MultiSelected.Count >= _maxMultiToggleCount && !MultiSelected.Contains(dataIndex))
                {
                    return;
                }

                if (!MultiSelected.Contains(dataIndex))
                {
                    UIToggleWrapContent.SetToggle(dataIndex, true);
                    MultiSelected.Add(dataIndex);
                    if (null != _onSelectedChanged)
                    {
                        _onSelectedChanged();
                    }
                }
                else
                {
                    UIToggleWrapContent.SetToggle(dataIndex, false);
                    MultiSelected.Remove(dataIndex);
                    if (null != _onSelectedChanged)
                    {
                        _onSelectedChanged();
                    }
                }
            }

            
        }

        /// <summary>
        /// Reports whether an index is selected: false when out of range, otherwise a match with
        /// SingleSelectedIndex in single mode or membership of MultiSelected in multi mode.
        /// </summary>
        protected bool OnGetElementToggle(int dataIndex)
        {
            if (dataIndex < 0 || dataIndex >= ElementCount())
            {
                return false;
            }
            if (UIToggleWrapContent.IsSingleToggle)
            {
                return dataIndex == UIToggleWrapContent.SingleSelectedIndex;
            }
            else
            {
                return MultiSelected.Contains(dataIndex);
            }
        }
    }
}
