/*
 * Shows a one-button connection notice: applies a blurred screenshot to the Quit image, then, when
 * a show parameter exists, sets the confirm label and binds the confirm click to the parameter's
 * ConfirmAction.
 */
using System;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace com.bribevex.Context.UI
{
    public class MessageBoxConnectionUIView : UIBaseUIView
    {
        //
		//Auto generated code - Don't change manually
		//


		[Common.AutoUIInject()]
		public Image Quit;
		[Common.AutoUIInject("Panel/Confirm")]
		public EventTriggerListener Confirm;
		[Common.AutoUIInject("Panel/Confirm/Text")]
		public Text ConfirmContent;


        #region UIView

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // The blur is applied before the parameter check, so it happens even when slot 0 holds
            // no parameter; here the view's own RectTransform is passed.
            ImageHelper.SetBlurScreenShot(Quit, RectTransform);
            OpenMessageBoxCommand.CommandParam openParam = ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>(0);
            if (null == openParam)
            {
                return;
            }
            ConfirmContent.text = openParam.ConfirmString;
            // The lambda captures this show's openParam; no cancel path exists in this view.
            Confirm.OnClickDelegate = (go, data) =>
            {
                openParam.ConfirmAction();
            };
        }

        #endregion
    }
}
