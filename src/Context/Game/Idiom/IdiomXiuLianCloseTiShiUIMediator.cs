/*
 * Wires the XiuLian close prompt. The close button plays the close sound and ends the session. The
 * continue button plays the button sound and starts the video path that lets play go on. The
 * action map is filled before base registration and cleared after base removal.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXiuLianCloseTiShiUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXiuLianCloseTiShiUIView View { get; set; }
        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                {
                    View.Close, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        View.CloseUI();
                    }
                },
                {
                    View.Continue, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.ContinueEvent();
                    }
                },
            };
            // Called last so the base registration receives the filled map.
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
