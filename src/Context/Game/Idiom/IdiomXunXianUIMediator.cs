/*
 * Links the XunXian view to the mediator flow. Its click signal goes to the inherited OnClick.
 * Each button in XunButtons plays the button sound and calls View.XunXian with its own array
 * index. ViewEventTriggerActions is set to an empty dictionary rather than left null. OnRemove
 * clears both maps after the base removal and the listener removal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK.UI;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomXunXianUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomXunXianUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ArrayViewEventTriggerActions = new Dictionary<EventTriggerListener[], Action<int>>()
            {
                {View.XunButtons, (index) =>{
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.XunXian(index);
                }}
            };
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>();
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ArrayViewEventTriggerActions = null;
            ViewEventTriggerActions = null;
        }
    }
}
