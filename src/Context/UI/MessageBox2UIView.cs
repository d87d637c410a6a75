/*
 * Shows a two-button message box with title, content and button labels from the first show
 * parameter, binding confirm and cancel clicks to its callbacks. It matches MessageBox1UIView
 * except that it has no warning text field.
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
    public class MessageBox2UIView : UIBaseUIView
    {
        //
		//Auto generated code - Don't change manually
		//


		[Common.AutoUIInject("Panel/Title/Text")]
		public Text Title;
		[Common.AutoUIInject("Panel/Content")]
		public Text Content;
		[Common.AutoUIInject("Panel/Confirm/Text")]
		public Text ConfirmText;
		[Common.AutoUIInject("Panel/Cancel/Text")]
		public Text CancelText;
		[Common.AutoUIInject("Panel/Confirm")]
		public EventTriggerListener Confirm;
		[Common.AutoUIInject("Panel/Cancel")]
		public EventTriggerListener Cancel;


        #region UIView

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // Slot 0 of ShowParams must hold an OpenMessageBoxCommand.CommandParam; if it is null,
            // no text is written and neither button gets a new handler.
            OpenMessageBoxCommand.CommandParam openParam = ShowParams.GetParam<OpenMessageBoxCommand.CommandParam>(0);
            if (null == openParam)
            {
                return;
            }

            Title.text = openParam.TitleString;
            Content.text = openParam.ContentString1;
            ConfirmText.text = openParam.ConfirmString;
            CancelText.text = openParam.CancelString;
            // Both lambdas capture this show's openParam, so later clicks call its ConfirmAction
            // and CancelAction until the next show rebinds them.
            Confirm.OnClickDelegate = (go, data) =>
            {
                openParam.ConfirmAction();
            };
            Cancel.OnClickDelegate = (go, data) =>
            {
                openParam.CancelAction();
            };
        }

        #endregion
    }
}
