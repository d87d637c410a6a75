/*
 * Binds the DianGu info panel. Quit plays the close sound and closes the panel by name, and the
 * get button plays the click sound and calls View.GetReward. The action map is set before base
 * registration and is cleared, along with the click listener, on removal.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomDianGuInfoUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomDianGuInfoUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, Action>
            {
                { View.Quit, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
                { View.GetButton, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.GetReward(); } },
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
