/*
 * Two-dimensional counterpart of UIScrollElementView. It takes a UIMapScrollViewContent from its
 * children in OnRegister, and InitUIWrapContent passes that content the prefab path, the data
 * count, the create and destroy callbacks and GetElementIndexFunc. The scroll position is a
 * Vector2 here, and subclasses can listen to the underlying ScrollRect moving through
 * OnValueChangedAddListener. OnRegister must run before the other calls, since only
 * WaitForFinishInitializeElementAsync checks for a missing content.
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
	/// <summary> 使用方法：用Map接受的ScrollMapElementView 基类。</summary>
	public class UIScrollMapElementView : UIElementView, IUIContentElementView
	{
		public UIMapScrollViewContent UIMapWrapContent;

		protected UIScrollMapElementView(Transform elementViewTransform,
		                                 EventTriggerListener.PointerDelegate onClickDelegate)
			: base(elementViewTransform, onClickDelegate)
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();

			UIMapWrapContent = Transform.gameObject.GetComponentInChildren<UIMapScrollViewContent>();
		}

		/// <summary>
		/// 初始化表现
		/// </summary>
		protected void InitUIWrapContent(Action setUpdateContentSize = null)
		{
			// Unlike the list version, this supplies GetElementIndexFunc so each data index is
			// placed at a map cell, and the destroy-on-despawn flag is always false.
			UIMapWrapContent.Init(
				GetElementPrefabResourcePath(),
				ElementCount(),
				OnInitializeElement,
				OnDestroyElement,
				setUpdateContentSize,
				GetElementIndexFunc,
				false, null, false);
		}

		protected void OnValueChangedAddListener(UnityAction<Vector2> onValueChanged)
		{
			// Needs OnRegister to have found the content and that content to expose a ScrollRect.
			// Listeners are only added here, never removed.
			UIMapWrapContent.ScrollRect.onValueChanged.AddListener(onValueChanged);
		}

		/// <summary>
		/// 获得ProxyGO预设的资源路径
		/// </summary>
		public virtual string GetElementPrefabResourcePath()
		{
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
			if (null == UIMapWrapContent)
			{
				yield break;
			}
			yield return UIMapWrapContent.WaitForSetUpdateRectElementAsync();
		}
		
		/// <summary>
		/// 销毁ProxyGO
		/// </summary>
		/// <param name="go">UIWrapContent池中的GO</param>
		/// <param name="dataIndex">数据下标，从0开始</param>
		public virtual void OnDestroyElement(GameObject go, int dataIndex)
		{
		}

		/// <summary>
		/// GetElementIndexFunc方法获取当前item的地图位置Index，比如3*3的地图格子，第5个格子装填的是数据[3][2]格子，那么
		/// GetElementIndexFunc(5)返回的是7。2*3+1=7
		/// </summary>
		public virtual int GetElementIndexFunc(int dataIndex)
		{
			// Without an override, every data index maps to cell 0.
			return 0;
		}

		public void SetScrollbarValue(Vector2 value, float changeTime = 0f)
		{
			UIMapWrapContent.SetScrollbarValue(value, changeTime);
		}

		public Vector2 GetScrollbarValue()
		{
			return UIMapWrapContent.GetScrollbarValue();
		}
	}
}
