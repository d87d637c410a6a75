/*
 * Mediates MessageBoxBuyUIView: registration hooks the base click handler and maps the Quit
 * element to closing the view by its UIName, with no sound; removal undoes both.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.UI
{
    public class MessageBoxBuyUIMediator : UIBaseUIMediator
    {
        [Inject]
        public MessageBoxBuyUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // Quit is the only entry in the map; LeftButton and RightButton are bound by the view
            // itself to the show parameter's callbacks.
            ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, Action>()
            {
                {View.Quit,()=>
                {
                    UISignalManager.CloseUISignal.Dispatch(View.UIName);
                }}
            };

            
            
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // The base removal runs first, then the listener goes and the map is cleared.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
