/*
 * UI element for a progress reward box. Refresh rebinds the box's click, sets its sprite and
 * label, and shows or hides an effect object. Fields are filled by AutoUIInject, and Click is
 * taken from the same "Box" object as the image.
 */
using System;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context.Game.FuBen
{
	/// <summary>
	/// 副本进度完成奖励
	/// </summary>
	public class UIBoxProgressElement : AutoInjectUI
	{
        [AutoUIInject]
        public UnityEngine.UI.Image Box;

        [AutoUIInject("Box")]
		public EventTriggerListener Click;
        //副本进度完成数量
        [AutoUIInject]
        public UnityEngine.UI.Text Count;

        [AutoUIInject("UIFX_ChouKa_BaoXiang_1")]
        public GameObject ZhaoMuJiFenEffect;


        /// <summary>
        /// 刷新
        /// </summary>
		/// <param name="boxSpriteId">宝箱图片</param>
		/// <param name="showText">显示文字</param>
		/// <param name="clickBox">点击宝箱操作方式</param>
		public void Refresh(SpriteId boxSpriteId, bool isShowEffect, string showText, Action clickBox)
		{
			// Assigning OnClickDelegate replaces any earlier handler, so calling Refresh again
			// does not stack callbacks.
			Click.OnClickDelegate = delegate (GameObject go, UnityEngine.EventSystems.PointerEventData pointData)
			{
				clickBox();
			};

            RSpriteLoader.SetSprite(Box, boxSpriteId, false, null);
            Count.text = showText;

			GameObjectHelper.SetActiveSilent(ZhaoMuJiFenEffect, isShowEffect);
			// The effect's sorting order is set only when it is shown, after it has been
			// activated.
			if (isShowEffect)
			{
				ZhaoMuJiFenEffect.GetComponent<SDK.SetOrderInLayerComponent>().AutoSet();
			}
		}
    }
}
