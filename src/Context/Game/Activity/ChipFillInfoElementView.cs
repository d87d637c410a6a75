/*
 * Form panel with account, name and phone inputs whose submit sends them as a phone address
 * message. Its fields are bound by AutoUIInject paths under FillInfo, and Init hides it at start.
 * ChipMainUIMediator shows and hides the panel and routes the submit button to OnSubInfoHandle.
 */
namespace com.bribevex.Context.Game.Activity
{
    using com.bribevex.Common;
    using com.bribevex.Context.UI;
    using com.bribevex.SDK;
    using com.bribevex.SDK.UI;
    using UnityEngine;
    using UnityEngine.UI;

    public class ChipFillInfoElementView : UIElementView
    {
        [AutoUIInject(new string[] { "FillInfo/InputAcount" })]
        public InputField InputAcount;
        [AutoUIInject(new string[] { "FillInfo/InputName" })]
        public InputField InputName;
        [AutoUIInject(new string[] { "FillInfo/InputPhone" })]
        public InputField InputPhone;
        [AutoUIInject(new string[] { "FillInfo/SubFillInfo" })]
        public EventTriggerListener SubFillInfo;
        [AutoUIInject(new string[] { "FillInfo/Close" })]
        public EventTriggerListener FillInfoClose;

        public ChipFillInfoElementView(Transform elementViewTransform, EventTriggerListener.PointerDelegate onClickDelegate) : base(elementViewTransform, onClickDelegate)
        {
        }

        public void Init()
        {
            base.Transform.gameObject.SetActiveSilent(false);
        }

        public void OnSubInfoHandle()
        {
            // Once IsHaveSub is set, submitting does nothing, not even a prompt.
            if (!Singleton<ActivityModel>.Instance.IsHaveSub)
            {
                // Checks run in the order name, account, phone, phone length, and only the first
                // failure is prompted; whitespace-only text counts as filled.
                if (this.InputName.text == "")
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ShowPromptSignalType1));
                }
                else if (this.InputAcount.text == "")
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ShowPromptSignalType2));
                }
                else if (this.InputPhone.text == "")
                {
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ShowPromptSignalType3));
                }
                else if (this.InputPhone.text.Length != 11)
                {
                    // Reached when the phone text is not exactly 11 characters long.
                    Singleton<UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ShowPromptSignalType4));
                }
                else
                {
                    // Argument order is name, phone, account, unlike the field order above.
                    ChipHandleMessage.SendPhoneAddressMsg(this.InputName.text, this.InputPhone.text, this.InputAcount.text);
                }
            }
        }
    }
}
