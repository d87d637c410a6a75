/*
 * Handles the Ok button on the reward-result panel. Tapping it closes this panel and any related
 * Idiom panels that are still open, then hands off to the next step named by the IdiomActivity
 * flags. IsHaveBox is checked before IsGetWord, so a pending box always takes priority and the
 * other flag is left for a later close. OnRegister sets up the click listener and the
 * listener-to-action map, and OnRemove undoes both.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomGetSomethingSuccessUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomGetSomethingSuccessUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            ViewEventTriggerActions = new Dictionary<SDK.UI.EventTriggerListener, Action>
            {
                {View.Ok, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.CloseUISignal.Dispatch(View.UIName);
                        // Each companion panel is closed only if UIModel reports it active, so no
                        // close is dispatched for a panel that was never opened.
                        if (UIModel.IsUIActive(Context.UI.UIDefine.Name.IdiomXunXian))
                        {
                            UISignalManager.CloseUISignal.Dispatch(Context.UI.UIDefine.Name.IdiomXunXian);
                        }
                        if (UIModel.IsUIActive(Context.UI.UIDefine.Name.IdiomXiuLianExplain))
                        {
                            UISignalManager.CloseUISignal.Dispatch(Context.UI.UIDefine.Name.IdiomXiuLianExplain);
                        }
                        if (UIModel.IsUIActive(Context.UI.UIDefine.Name.IdiomXiuLianCloseTiShi))
                        {
                            UISignalManager.CloseUISignal.Dispatch(Context.UI.UIDefine.Name.IdiomXiuLianCloseTiShi);
                        }
                        if (UIModel.IsUIActive(Context.UI.UIDefine.Name.IdiomXiuLian))
                        {
                            // The XiuLian panel is not closed; it stays open and is only told to
                            // reinitialise through its signal.
                            SignalManager.ViewSignalManager.IdiomXiuLianInitPanel.Dispatch();
                        }
                        // The box comes first: with both flags set, only IsHaveBox is cleared
                        // here, and IsGetWord stays true until this panel is closed again.
                        if (Model.IdiomActivity.IsHaveBox)
                        {
                            Model.IdiomActivity.IsHaveBox = false;
                            SignalManager.ViewSignalManager.IdiomFillInTheBlankSuccessGetWordSignal.Dispatch();
                        }
                        else if(Model.IdiomActivity.IsGetWord)
                        {
                            LogManager.LogWarning("SHOWNATIVE");
                            Model.IdiomActivity.IsGetWord = false;
                            Model.ShowNative(300);
                        }
                    }
                }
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
