/*
 * Mediator for the chip activity main screen. On register it subscribes the view's click signal
 * and the three activity view signals to view methods, then maps each button listener to the
 * action it runs before calling the base mediator. Most actions play a button or close sound and
 * then toggle a panel, show a prompt or call into the view, and the phone chip count gates the
 * exchange and address buttons. OnRemove undoes the same subscriptions and drops the action map.
 */
namespace com.bribevex.Context.Game.Activity
{
    using strange.extensions.context.api;
    using com.bribevex.Common;
    using com.bribevex.Context.Game.Idiom;
    using com.bribevex.SDK;
    using com.bribevex.SDK.UI;
    using DG.Tweening;
    using System;
    using System.Collections.Generic;
    using strange.extensions.command.api;
    using strange.extensions.command.impl;
    using strange.extensions.context.impl;
    using strange.extensions.mediation.api;
    using strange.extensions.mediation.impl;
    using strange.extensions.signal.impl;
    using UnityEngine;
    using UnityEngine.UI;

    public class ChipMainUIMediator : ActivityBaseUIMediator
    {
        [Inject]
        public ChipMainUIView View { get; set; }
       
        public override void OnRegister()
        {

            this.View.OnClickSignal.AddListener(new Action<EventTriggerListener>(this.OnClick));
            // The view methods are added as new delegates; removal in OnRemove still works because
            // delegates to the same method on the same target compare equal.
            this.SignalManager.ViewSignalManager.RefreshChipDailySignSignal.AddListener(new Action<int>(this.View.RefreshDaily));
            this.SignalManager.ViewSignalManager.StartChipTurnSignal.AddListener(new Action<GCPhoneDraw>(this.View.StartLottery));
            this.SignalManager.ViewSignalManager.RefreshChipinfoSignal.AddListener(new Action<GCPhoneAddress>(this.View.OpenSubInfo));
            // Keys are listener instances, including the nested ChipFillInfo and ChipSubInfo
            // buttons, so those element views must already exist here; a repeated key would make
            // the initializer throw.
            base.ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action> { 
            { 
                this.View.Quit,
            ()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                // Closing passes false to TurntableEvent rather than hiding the panel directly.
                this.View.TurntableEvent(false);
            }
            },
            { 
                this.View.DailySignQianDao, 
            ()=>{
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                this.View.DailySignQianDaoEvent();
            }
            },
            {
                this.View.StartTurn,
            ()=>
            {
                // Unlike the other buttons, no sound is played here.
                this.View.StartTurntableEvent();
            }
            },
            {
                this.View.GuiZe,
            ()=>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                this.View.GongLue.SetActiveSilent(true);
            }
            },
            {
                this.View.GongLueClose,
            ()=>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                this.View.GongLue.SetActiveSilent(false);
            }
            },
            {
                this.View.DuiHuan,
            ()=>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // With 100 chips or more this button does nothing beyond the sound.
                if(this.Model.PhoneChip < 100)
                {
                    this.UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneExchangeTips));
                }
            }
            },
            {
                this.View.Address,
            ()=>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // The same 100-chip threshold gates the address form: 99 chips shows the
                // not-enough prompt, while 100 opens ChipFillInfo.
                if(this.Model.PhoneChip < 100)
                {
                    this.UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneFragmentNotEnoughDes));
                }
                else
                {
                    this.View.ChipFillInfo.Transform.gameObject.SetActiveSilent(true);
                }
            }
            },
            {
                this.View.RedDuiHuan,
            ()=>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // Always prompts, whatever the red chip count.
                UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.PhoneRedPacketExchangeTips));
            }
            },
            {
                this.View.ShiPinVideo,
            ()=>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                this.View.MoreChouJiangVideoEvent();
            }
            },
            {
                this.View.ChipFillInfo.SubFillInfo,
            ()=>
            {
                ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                // Validation and sending are handled in the element view.
                this.View.ChipFillInfo.OnSubInfoHandle();
            }
            },
            {
                this.View.ChipFillInfo.FillInfoClose,
                ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    this.View.ChipFillInfo.Transform.gameObject.SetActiveSilent(false);
                }
            },
            {
                this.View.ChipSubInfo.SubInfoClose,
                ()=>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    this.View.ChipSubInfo.Transform.gameObject.SetActiveSilent(false);
                }
            }
        };
          // The action map is assigned before this base call.
          base.OnRegister();
        }
        public override void OnRemove()
        {
            // Teardown runs the base removal first, then detaches the same listeners added in
            // OnRegister.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.RefreshChipDailySignSignal.RemoveListener(View.RefreshDaily);
            SignalManager.ViewSignalManager.StartChipTurnSignal.RemoveListener(View.StartLottery);
            SignalManager.ViewSignalManager.RefreshChipinfoSignal.RemoveListener(View.OpenSubInfo);
            // Cleared so the map no longer holds the view's listeners after removal.
            ViewEventTriggerActions = null;
        }
    }
}
