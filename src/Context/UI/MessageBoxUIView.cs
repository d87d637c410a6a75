/*
 * Shows a message box whose two button callbacks, title, tip, warning text and button labels all
 * come from the show parameters. InitAfterShow runs the base setup first and then Init, which
 * reads those parameters by fixed position, so callers must pass them in slot order 0 to 5.
 */
using System;
using UnityEngine;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine.UI;
using com.bribevex.Common;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 信息提示框UI功能
    /// </summary>
    public class MessageBoxUIView : UIBaseUIView
    {
        [AutoUIInject("Panel/LeftButton")]
        public EventTriggerListener LeftButton;

        [AutoUIInject("Panel/RightButton")]
        public EventTriggerListener RightButton;

        [AutoUIInject("Panel/Title/Text")]
        public Text Title;

        [AutoUIInject("Panel/TipText")]
        public Text TipText;

        [AutoUIInject("Panel/WarningTipText")]
        public Text WarningTipText;

        [AutoUIInject("Panel/LeftButton/Text")]
        public Text LeftBtnName;

        [AutoUIInject("Panel/RightButton/Text")]
        public Text RightBtnName;

        /// <summary>
        /// Filled from show parameter slot 0 by Init, and the right-hand callback from slot 1; each
        /// stays null when the caller passes nothing in its slot.
        /// </summary>
        public Action LeftButtonClickAction;

        public Action RightButtonClickAction;

        /// <summary>
        /// 显示时初始化界面
        /// </summary>
        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            this.Init();
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void Init()
        {
            this.LeftButtonClickAction = this.ShowParams.GetParam<Action>(0, null);
            this.RightButtonClickAction = this.ShowParams.GetParam<Action>(1, null);
            this.Title.text = this.ShowParams.GetParam<string>(2, string.Empty);
            this.TipText.text = this.ShowParams.GetParam<string>(3, string.Empty);
            this.WarningTipText.text = this.ShowParams.GetParam<string>(4, string.Empty);
            // Slot 5 supplies the button labels; when it is null the early return leaves both
            // label texts as they were, such as the prefab text or what an earlier show set.
            TableTemplateMessageBox param = this.ShowParams.GetParam<TableTemplateMessageBox>(5, null);

            if (null == param)
            {
                return;
            }
            LeftBtnName.text = param.CancelText;
            RightBtnName.text = param.ConfirmText;
        }
    }
}
