/*
 * Shared set of UI signals, one readonly field per action, that UIContext binds to commands.
 * Dispatching a field's signal with its arguments runs the bound command. Because the fields are
 * readonly, each signal stays the same object the binding was made on.
 */
#region using

using strange.extensions.signal.impl;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.Context.Game.UI;

#endregion

namespace com.bribevex.Context.UI
{
    public class UISignalManager : Singleton<UISignalManager>
    {
        /// <summary>
        /// 打开界面
        /// </summary>
        public readonly Signal<OpenUICommand.CommandParam> OpenUISignal =
            new Signal<OpenUICommand.CommandParam>();

        /// <summary>
        /// This signal and the two close signals below carry the UIDefine.Name of the interface
        /// their bound command works on.
        /// </summary>
        public readonly Signal<UIDefine.Name> BackOpenFormerUIsSignal = new Signal<UIDefine.Name>();

        public readonly Signal<UIDefine.Name> CloseUISignal = new Signal<UIDefine.Name>();

        public readonly Signal<UIDefine.Name> CloseUIAndPromptSignal = new Signal<UIDefine.Name>();

        /// <summary>
        /// Carries no argument and is bound to the command that closes all interfaces before a
        /// scene change.
        /// </summary>
        public readonly Signal CloseAllUIBeforeChangeSceneSignal = new Signal();

        /// <summary>
        /// The bool is passed straight to ShowHideAllUICommand.
        /// </summary>
        public readonly Signal<bool> ShowHideAllUISignal = new Signal<bool>();

        public readonly Signal<string> ShowPromptSignal = new Signal<string>();

        /// <summary>
        /// 新手 弹出气泡
        /// </summary>
        public readonly Signal<string, Transform> QiPaoSignal = new Signal<string, Transform>();

        /// <summary>
        /// 打开消息提示框
        /// </summary>
        public readonly Signal<OpenMessageBoxCommand.CommandParam> OpenMessageBoxSignal =
            new Signal<OpenMessageBoxCommand.CommandParam>();

        public readonly Signal ReturnToMainUISignal = new Signal();

        /// <summary>
        /// Both 3D-actor signals pass the controller object itself to their commands.
        /// </summary>
        public readonly Signal<IUI3DActorController> ShowUI3DActorSignal = new Signal<IUI3DActorController>();

        public readonly Signal<IUI3DActorController> HideUI3DActorSignal = new Signal<IUI3DActorController>();

        /// <summary>
        /// Carries a show/hide flag and a SpriteId to ShowOrHideSceneBackgroundCommand.
        /// </summary>
        public readonly Signal<bool, SpriteId> ShowOrHideSceneBackgroundSignal = new Signal<bool, SpriteId>();

        public readonly Signal<AddExpPromptCommand.CommandParam> AddExpPromptSignal =
            new Signal<AddExpPromptCommand.CommandParam>();

        public readonly Signal<ZhanLiChangePromptCommand.CommandParam> ZhanLiChangePromptSignal =
            new Signal<ZhanLiChangePromptCommand.CommandParam>();
    }
}
