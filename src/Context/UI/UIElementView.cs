/*
 * Base for UI elements that are plain serializable objects rather than components. The constructor
 * stores the element's Transform, its RectTransform and a click callback, and OnRegister is an
 * overridable hook that does nothing here.
 */
using System;
using com.bribevex.SDK.UI;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.Events;

namespace com.bribevex.Context.UI
{
	[Serializable]
	public abstract class UIElementView : IUIElementView
	{
		public Transform Transform { get; private set; }

		public RectTransform RectTransform { get; private set; }

		public EventTriggerListener.PointerDelegate OnClickDelegate { get; private set; }

		protected UIElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate)
		{
			this.Transform = elementViewTransform;
			this.RectTransform = elementViewTransform.GetComponent<RectTransform>();
			this.OnClickDelegate = onClickDelegate;
		}

		public virtual void OnRegister()
		{
		}
	}
}
