/*
 * Provides list content that makes one prefab copy per data item under this transform and lets
 * callers fill each copy through an init callback keyed by data index. All elements are created up
 * front, and a refresh runs the init callback again on the existing objects. The scroll position
 * is a clamped vertical value stored next to the ScrollRect. Subclasses add two-axis scrolling and
 * per-element Toggle state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面元素
    /// </summary>
    public interface IUIElementView
    {
    }

    /// <summary>
    /// 列表界面元素
    /// </summary>
    public interface IUIContentElementView : IUIElementView
    {
    }
}

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// 列表中的一个元素
    /// </summary>
    public class UIContentElement
    {
        /// <summary>
        /// Equals the element's position in the list when it was created; it is never renumbered.
        /// </summary>
        public int DataIndex;
        public GameObject GameObject;
    }

    /// <summary>
    /// 列表：为每条数据从元素预制体创建一个节点，交给初始化回调填充
    /// </summary>
    public class UISmartScrollViewContent : MonoBehaviour
    {
        private readonly List<UIContentElement> _elements = new List<UIContentElement>();
        private string _prefabResourcePath;
        private Action<GameObject, int> _onInitializeElement;
        private Action<GameObject, int> _onDestroyElement;
        private Action _setUpdateContentSize;
        /// <summary>
        /// The last value set through SetScrollbarValue or Reset; dragging the list does not update
        /// it.
        /// </summary>
        private float _scrollbarValue;

        public int MaxPerLine = 1;

        public ScrollRect ScrollRect
        {
            // TouchComponent adds a ScrollRect to this object if there is none, so reading this
            // property can change the object.
            get { return GameObjectHelper.TouchComponent<ScrollRect>(gameObject); }
        }

        public int Count
        {
            get { return _elements.Count; }
        }

        public void Init(string prefabResourcePath, int count, Action<GameObject, int> onInitializeElement,
            Action<GameObject, int> onDestroyElement, Action setUpdateContentSize, Func<int, int> getElementIndexFunc,
            bool isNeedDestroyWhenDespawn, object userData, bool isReinit)
        {
            // Existing elements are destroyed with the old destroy callback before the new
            // callbacks replace it.
            OnDestroyAllElements();
            _prefabResourcePath = prefabResourcePath;
            _onInitializeElement = onInitializeElement;
            _onDestroyElement = onDestroyElement;
            _setUpdateContentSize = setUpdateContentSize;
            AddElements(count);
        }

        public void AddElements(int addDataCount)
        {
            // Loaded once per call; Unity's Instantiate throws if the prefab is null.
            var prefab = Resources.Load<GameObject>(PathUtils.GetPathWithoutExtension(_prefabResourcePath));
            for (int i = 0; i < addDataCount; i++)
            {
                var go = Object.Instantiate(prefab, transform, false);
                // Names continue from the current count; for example, adding 2 to 3 elements
                // creates Element3 and Element4.
                go.name = "Element" + _elements.Count;
                var element = new UIContentElement() { DataIndex = _elements.Count, GameObject = go };
                _elements.Add(element);
                _onInitializeElement?.Invoke(go, element.DataIndex);
            }
            // The content-size callback runs once after the batch, even when 0 elements are added.
            _setUpdateContentSize?.Invoke();
        }

        public void Reset()
        {
            // Only the stored value is cleared; the ScrollRect itself is not moved.
            _scrollbarValue = 0;
            RefreshAll();
        }

        public IEnumerator WaitForSetUpdateRectElementAsync()
        {
            yield return null;
        }

        public void OnDestroyAllElements()
        {
            foreach (var element in _elements)
            {
                _onDestroyElement?.Invoke(element.GameObject, element.DataIndex);
                // Object.Destroy is deferred to the end of the frame, so the objects remain
                // children until then.
                Object.Destroy(element.GameObject);
            }
            _elements.Clear();
        }

        public void RefreshAll()
        {
            foreach (var element in _elements)
            {
                _onInitializeElement?.Invoke(element.GameObject, element.DataIndex);
            }
        }

        public void Refresh(int dataIndex)
        {
            var element = GetByDataIndex(dataIndex);
            if (null != element)
            {
                _onInitializeElement?.Invoke(element.GameObject, dataIndex);
            }
        }

        public UIContentElement GetByDataIndex(int dataIndex)
        {
            // Indexes out of range give null.
            return dataIndex >= 0 && dataIndex < _elements.Count ? _elements[dataIndex] : null;
        }

        public void SetScrollbarValue(float value, float changeTime = 0f)
        {
            // A vertical normalized position of 1 is the top.
            _scrollbarValue = Mathf.Clamp01(value);
            ScrollRect.verticalNormalizedPosition = _scrollbarValue;
        }

        public float GetScrollbarValue()
        {
            return _scrollbarValue;
        }

        /// <summary>
        /// 滚动到某个元素
        /// </summary>
        public void Focus(int dataIndex)
        {
            // 竖直方向 1 是顶部，第一个元素在最上面
            SetScrollbarValue(_elements.Count <= 1 ? 1 : 1 - (float)dataIndex / (_elements.Count - 1));
        }
    }

    /// <summary>
    /// 列表界面通过它找到列表：占位预制体上加的就是它，所以它同时是智能列表和可选中列表
    /// </summary>
    public class UIScrollViewContent : UIToggleScrollViewContent
    {
    }

    public class UIMultiSmartScrollViewContent : UISmartScrollViewContent
    {
    }

    /// <summary>
    /// 地图列表：两个方向滚动
    /// </summary>
    public class UIMapScrollViewContent : UISmartScrollViewContent
    {
        /// <summary>
        /// Sets both axes directly without storing them. It hides the base method rather than
        /// overriding it, so a call through a base reference still uses the vertical version.
        /// </summary>
        public new void SetScrollbarValue(Vector2 value, float changeTime = 0f)
        {
            ScrollRect.normalizedPosition = value;
        }

        public new Vector2 GetScrollbarValue()
        {
            // Reads the live position, while the base method returns the stored value.
            return ScrollRect.normalizedPosition;
        }
    }

    /// <summary>
    /// 可选中的列表：单选或多选
    /// </summary>
    public class UIToggleScrollViewContent : UISmartScrollViewContent
    {
        public bool IsSingleToggle { get; private set; }
        public bool SingleIsCanAllNoSelect { get; private set; }
        public int SingleSelectedIndex { get; set; }

        /// <summary>
        /// An overload next to the base Init; it only stores the selection settings and creates no
        /// elements.
        /// </summary>
        public void Init(bool isSingleToggle, Action<int, bool> onSetElementToggle, int defaultSingleSelectedIndex, bool singleIsCanAllNoSelect)
        {
            IsSingleToggle = isSingleToggle;
            // Stored as given, with no range check.
            SingleSelectedIndex = defaultSingleSelectedIndex;
            SingleIsCanAllNoSelect = singleIsCanAllNoSelect;
        }

        /// <summary>
        /// 只把元素标记为选中或未选中
        /// </summary>
        public void SetToggle(int dataIndex, bool isToggle)
        {
            var element = GetByDataIndex(dataIndex);
            if (null != element)
            {
                // Adds a Toggle to the element if it has none.
                GameObjectHelper.TouchComponent<Toggle>(element.GameObject).isOn = isToggle;
            }
        }
    }
}
