/*
 * Base for a list element backed by a UIScrollViewContent found among its children in OnRegister.
 * Subclasses supply the prefab path, the data count and the per-element create and destroy
 * callbacks, which InitUIWrapContent hands to the content's Init. The other public methods forward
 * refresh, reset, lookup and scroll calls to that content. OnRegister has to run first, because
 * every forwarding method except WaitForFinishInitializeElementAsync uses UIWrapContent without a
 * null check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.Events;

namespace com.bribevex.Context.UI
{
	[Serializable]
	public abstract class UIScrollElementView : UIElementView, IUIContentElementView
	{
		protected UIScrollViewContent UIWrapContent;
		
		protected UIScrollElementView(Transform elementViewTransform,
			EventTriggerListener.PointerDelegate onClickDelegate)
			: base(elementViewTransform, onClickDelegate)
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();

			// GetComponentInChildren searches this GameObject and its active children depth first,
			// and returns null if it finds none.
			UIWrapContent = Transform.gameObject.GetComponentInChildren<UIScrollViewContent>();
		}

		/// <summary>
		/// 初始化表现
		/// </summary>
		protected void InitUIWrapContent(Action setUpdateContentSize = null,
			bool isNeedDestroyWhenDespawn = false)
		{
			// ElementCount and the prefab path are read once, at this call, so the overrides must
			// already reflect the data.
			UIWrapContent.Init(
				GetElementPrefabResourcePath(),
				ElementCount(),
				OnInitializeElement,
				OnDestroyElement,
				setUpdateContentSize,
				null,
				isNeedDestroyWhenDespawn,null,false);
		}
		/// <summary>
		/// 增加element
		/// </summary>
		/// <param name="addDataCount">增加的数量</param>
		protected void AddUIWrapContent(int addDataCount = 1)
		{
			((UISmartScrollViewContent)UIWrapContent).AddElements(addDataCount);
		}

		public void Reset()
		{
			UIWrapContent.Reset();
		}

		/// <summary>
		/// 获得ProxyGO预设的资源路径
		/// </summary>
		public virtual string GetElementPrefabResourcePath()
		{
			// With neither override, Init receives an empty path and zero elements.
			return string.Empty;
		}

		/// <summary>
		/// 获得ProxyGO的数量，跟数据条数相同
		/// </summary>
		public virtual int ElementCount()
		{
			return 0;
		}

		/// <summary>
		/// 初始化ProxyGO
		/// </summary>
		/// <param name="go">UIWrapContent池中的GO</param>
		/// <param name="dataIndex">数据下标，从0开始</param>
		public virtual void OnInitializeElement(GameObject go, int dataIndex)
		{
		}
		
		public IEnumerator WaitForFinishInitializeElementAsync()
		{
			if (null == UIWrapContent)
			{
				//因为mode的原因，数据刷新后ui会销毁，此时下个update数据还没刷新时会start上一轮数据的协成，导致异常
				yield break;
			}
			// Yielding the content's enumerator makes a Unity coroutine run it as a nested wait
			// and resume when it ends.
			yield return UIWrapContent.WaitForSetUpdateRectElementAsync();
		}
		
		/// <summary>
		/// 销毁ProxyGO
		/// </summary>
		/// <param name="go">UIWrapContent池中的GO</param>
		/// <param name="elementIndex">数据下标，从0开始</param>
		public virtual void OnDestroyElement(GameObject go, int elementIndex)
		{
		}

		public void DestroyAll()
		{
			UIWrapContent.OnDestroyAllElements();
		}

		public void RefreshAll()
		{
			UIWrapContent.RefreshAll();
		}

		public void Refresh(int dataIndex)
		{
			UIWrapContent.Refresh(dataIndex);
		}

		public UIContentElement GetByDataIndex(int dataIndex)
		{
			return UIWrapContent.GetByDataIndex(dataIndex);
		}

		public void SetScrollbarValue(float value, float changeTime = 0f)
		{
			UIWrapContent.SetScrollbarValue(value, changeTime);
		}

		public float GetScrollbarValue()
		{
			return UIWrapContent.GetScrollbarValue();
		}
	}
}
