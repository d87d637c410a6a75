/*
 * Maps each button of the idiom activity panel to an action. The quit button plays the close sound
 * and closes this panel. The other buttons play the click sound and hand off to a view method.
 */
using com.bribevex.Common;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomActivityUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomActivityUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);

            // The map is assigned before base.OnRegister is called, so it is already set when the
            // base registration runs.
            ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, Action>
            {
                { View.Quit, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
                { View.IdiomDianGu, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.IdiomDianGuEvent(); } },
                { View.XiuLian, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button);View.XiuLianEvent(); } },
                { View.TiaoZhan, () => { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.IdiomTiaoZhanEvent(); } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // The base is removed first, and then the click listener and the map are dropped.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
