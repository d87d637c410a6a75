/*
 * Mediator for the message text box view: on register it hooks the view's click signal and maps
 * the Quit trigger to closing this UI by its name; on remove it undoes both.
 */
using System.Collections.Generic;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    public class MessageTextBoxUIMediator : UIBaseUIMediator
    {
        [Inject]
        public MessageTextBoxUIView View { get; set; }

        public override void OnRegister()
        {
            this.View.OnClickSignal.AddListener(OnClick);
            this.ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>
            {
                { View.Quit, () => this.UISignalManager.CloseUISignal.Dispatch(View.UIName) },
            };
            // The trigger map is assigned before the base call, so the base registration already
            // sees the Quit entry.
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            this.View.OnClickSignal.RemoveListener(OnClick);
            this.ViewEventTriggerActions = null;
        }
    }
}
