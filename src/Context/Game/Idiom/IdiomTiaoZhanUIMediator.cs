/*
 * Connects the buttons of IdiomTiaoZhanUIView. Each action plays a sound, then either closes the
 * view by its UIName or calls a view event; StartTiaoZhan and Continue both lead to
 * StartTiaoZhanEvent.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomTiaoZhanUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomTiaoZhanUIView View { get; set; }
        
        public override void OnRegister()
        {
        	View.OnClickSignal.AddListener(OnClick);

            // The trigger table is assigned before base.OnRegister runs.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>()
            {
                { View.Quit, ()=> { ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
                { View.Finish, ()=> { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
                { View.ShowVideo, ()=> { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.ShowVideoEvent(); } },
                { View.StartTiaoZhan, ()=> { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.StartTiaoZhanEvent(); } },
                { View.Continue, ()=> { ManagerMediator.AudioManager.PlayAudio(AudioId.Button); View.StartTiaoZhanEvent(); } },
            };
            base.OnRegister();
        }

        public override void OnRemove()
        {
        	// Undoes OnRegister by removing the click listener and dropping the trigger table.
        	base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }
}
