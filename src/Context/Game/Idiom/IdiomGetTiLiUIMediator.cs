/*
 * Connects the stamina panel's two buttons. Quit plays the close sound and closes the panel by its
 * UIName. GetTiLi plays the button sound and leaves the rest to the view's GetTiLiEvent. OnRemove
 * removes the click listener registered in OnRegister and clears the action map.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomGetTiLiUIMediator : IdiomBaseUIMediator
    {
        [Inject] public IdiomGetTiLiUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                {
                    View.Quit,() =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    }
                },
                {
                    View.GetTiLi, () =>
                        {
                            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                            View.GetTiLiEvent();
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
