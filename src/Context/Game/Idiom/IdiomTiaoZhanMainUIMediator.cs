/*
 * Maps the challenge screen's three buttons, each playing the button sound first. Quit closes the
 * screen by its UIName, ResetTiaoZhan calls TiaoZhanRestart, and Hint calls TiaoZhanHintEvent. The
 * click listener and the map are set before base.OnRegister; on removal they are cleared after
 * base.OnRemove.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanMainUIMediator : IdiomBaseUIMediator
    {
        [Inject] public IdiomTiaoZhanMainUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                    } },
                { View.ResetTiaoZhan, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.TiaoZhanRestart();
                    } },
                { View.Hint, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.TiaoZhanHintEvent();
                    } },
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
