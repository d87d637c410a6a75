/*
 * Shows the red-packet balance on the cash-out screen and closes the screen from its close button.
 * The amount is read from RedPacketManager once, each time the screen is shown.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.RedPacket;
using com.bribevex.SDK.UI;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// 红包提现：显示红包 SDK 里的金额，可以返回
    /// </summary>
    public class RedPacketTiXianUIView : IdiomBaseUIView
    {
        [AutoUIInject("Panel/Close")] public EventTriggerListener Quit;
        [AutoUIInject("Panel/Money")] public Text Money;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            // With no manager the text shows 0. The value is not updated while the screen stays
            // open.
            Money.text = ManagerMediator.TextDict.GetString(TextDictType.Yuan, null != RedPacketManager.Instance ? RedPacketManager.Instance.playerMoney : 0f);
        }
    }

    public class RedPacketTiXianUIMediator : IdiomBaseUIMediator
    {
        [Inject] public RedPacketTiXianUIView View { get; set; }

        public override void OnRegister()
        {
            // The click listener is removed again in OnRemove, and the action table is cleared
            // there too.
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                {
                    View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
