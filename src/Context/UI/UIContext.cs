/*
 * Wires the UI context: the signal manager and model singletons with the start command, one
 * command per UI signal, and the message box views with their mediators. Each CommandBinder.Bind
 * ties a signal field on the UISignalManager singleton to a command type, so dispatching that
 * signal instance runs the command. The binding is by signal instance, so a signal must be
 * dispatched on that same singleton object for its command to run. A separately constructed
 * UISignalManager holds its own new signal objects, and none of them is bound.
 */
using JetBrains.Annotations;
using strange.extensions.context.impl;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace com.bribevex.Context.UI
{
    public class UIContext : SignalMVCSContext<UIStartSignal>
    {
        public UIContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // Passes the existing singleton objects, not just their types, to the base mapping,
            // together with UIStartCommand.
            MapBindings<UISignalManager, UIModel, UIStartCommand>(Singleton<UISignalManager>.Instance, Singleton<UIModel>.Instance);

            CommandBinder.Bind(Singleton<UISignalManager>.Instance.OpenUISignal).To<OpenUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.BackOpenFormerUIsSignal).To<BackOpenFormerUIsCommand
            >();

            CommandBinder.Bind(Singleton<UISignalManager>.Instance.CloseUISignal).To<CloseUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.CloseUIAndPromptSignal).To<CloseUIAndPromptCommand>
            ();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.CloseAllUIBeforeChangeSceneSignal)
                .To<CloseAllUIBeforeChangeSceneCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowPromptSignal).To<ShowPromptCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowHideAllUISignal).To<ShowHideAllUICommand>();
            // QiPaoCommand is in the Game.UI namespace rather than this one, so it is named with
            // that qualifier.
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.QiPaoSignal).To<Game.UI.QiPaoCommand>();

            CommandBinder.Bind(Singleton<UISignalManager>.Instance.OpenMessageBoxSignal).To<OpenMessageBoxCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ReturnToMainUISignal).To<ReturnToMainUICommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowUI3DActorSignal).To<ShowUI3DActorCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.HideUI3DActorSignal).To<HideUI3DActorCommand>();
            
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.AddExpPromptSignal).To<AddExpPromptCommand>();
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ZhanLiChangePromptSignal).To<ZhanLiChangePromptCommand>();
            
            CommandBinder.Bind(Singleton<UISignalManager>.Instance.ShowOrHideSceneBackgroundSignal).To<ShowOrHideSceneBackgroundCommand>();
            
            // MessageBox
            BindUIView<MessageBoxUIView, MessageBoxUIMediator>();
            // Each BindUIView pairs a message box view type with its own mediator type.
            BindUIView<MessageBox1UIView, MessageBox1UIMediator>();
            BindUIView<MessageBox2UIView, MessageBox2UIMediator>();
            BindUIView<MessageBox3UIView, MessageBox3UIMediator>();
            BindUIView<MessageTextBoxUIView, MessageTextBoxUIMediator>();
            BindUIView<MessageBoxBuyUIView, MessageBoxBuyUIMediator>();
            BindUIView<MessageBoxConnectionUIView, MessageBoxConnectionUIMediator>();
        }
    }
}
