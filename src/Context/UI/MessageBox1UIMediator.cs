/*
 * Attaches the base mediator's click handler to the injected MessageBox1UIView's click signal on
 * registration, then detaches it and clears the trigger action map on removal.
 */
using System;
using com.bribevex.Context;
using com.bribevex.Common;
using Object = UnityEngine.Object;

namespace com.bribevex.Context.UI
{
    public class MessageBox1UIMediator : UIBaseUIMediator
    {
        [Inject]
        public MessageBox1UIView View { get; set; }

        public override void OnRegister()
        {
            // The listener is added before base.OnRegister runs; OnRemove reverses this, running
            // the base first and then removing the listener.
            View.OnClickSignal.AddListener(OnClick);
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
