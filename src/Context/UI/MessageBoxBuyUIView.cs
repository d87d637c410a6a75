/*
 * Shows a purchase confirmation: binds RightButton to the show parameter's ConfirmAction and
 * LeftButton to its CancelAction, writes the title and the first cost text, and puts a blurred
 * screenshot on the Quit element's image. CurrencyIcon, CostValue, SureCost2 and WarningTipText
 * are injected but not written by this code.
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
    public class MessageBoxBuyUIView : UIBaseUIView
    {
        //
		//Auto generated code - Don't change manually
		//


		[Common.AutoUIInject("Quit")]
		public EventTriggerListener Quit;
		[Common.AutoUIInject("Panel/LeftButton")]
		public EventTriggerListener LeftButton;
		[Common.AutoUIInject("Panel/RightButton")]
		public EventTriggerListener RightButton;
		[Common.AutoUIInject("Panel/Title/Text")]
		public LinkImageText Title;
		[Common.AutoUIInject("Panel/CostValue/CurrencyIcon/SureCost1")]
		public LinkImageText SureCost1;
		[Common.AutoUIInject("Panel/CostValue/CurrencyIcon")]
		public Image CurrencyIcon;
		[Common.AutoUIInject("Panel/CostValue")]
		public LinkImageText CostValue;
		[Common.AutoUIInject("Panel/CostValue/SureCost2")]
		public LinkImageText SureCost2;
		[Common.AutoUIInject("Panel/WarningTipText")]
		public LinkImageText WarningTipText;


        #region UIView

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // With no parameter in slot 0 the method returns before binding buttons, setting texts
            // or applying the blur.
            OpenMessageBoxCommand.CommandParam openParam = ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>(0);
            if (null == openParam)
            {
                return;
            }

            // The right button confirms and the left button cancels; both lambdas capture the
            // current openParam.
            RightButton.OnClickDelegate = (go, data) =>
            {
                openParam.ConfirmAction();
            };
            LeftButton.OnClickDelegate = (go, data) =>
            {
                openParam.CancelAction();
            };
            Title.text = openParam.TitleString;
            // SureCost1 receives ContentString1; no other content string is used here.
            SureCost1.text = openParam.ContentString1;

            // Runs only after a valid parameter was found. The Image comes from the Quit object
            // and the RectTransform from Canvas, both passed to ImageHelper.SetBlurScreenShot.
            ImageHelper.SetBlurScreenShot(Quit.GetComponent<Image>(), Canvas.GetComponent<RectTransform>());
        }

        #endregion
    }
}
