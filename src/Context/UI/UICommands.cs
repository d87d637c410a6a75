/*
 * More UI commands acting through UIModel and UISignalManager. They cover message boxes, closing
 * with a prompt, closing everything before a scene change, returning to the main view, and showing
 * or hiding all views. They also cover timed text prompts, 3D actor visibility flags, experience
 * and power-change prompts, and the scene background. Most reach views only by dispatching
 * OpenUISignal, CloseUISignal or ShowPromptSignal. The rest change the active list directly or
 * create nodes beside the layer canvases.
 */
using System;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Common
{
    /// <summary>
    /// 提示框：值是 TableTemplateMessageBox 的模板 Id
    /// </summary>
    public enum MessageBoxDictType
    {
        /// <summary>
        /// Cast to int and used as the table row Id when the plain MessageBox reads its
        /// TableTemplateMessageBox data.
        /// </summary>
        ExitTishi = 1,
    }
}

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 打开提示框：MessageBoxIndex -1 是 MessageBox，0 到 5 依次是 MessageBox1、2、3、MessageTextBox、MessageBoxBuy、
    /// MessageBoxConnection；按钮执行动作，IsCloseOnClick 时随后关闭提示框
    /// </summary>
    public class OpenMessageBoxCommand : UIBaseCommand
    {
        public class CommandParam
        {
            public MessageBoxDictType MessageBoxDictType;
            public Action ConfirmAction;
            public Action CancelAction;
            public string TitleString;
            public string ContentString1;
            public string WarningContentString;
            public string ConfirmString;
            public string CancelString;
            public int MessageBoxIndex;
            public bool IsCloseOnClick;

            public UIDefine.Name UIName
            {
                // Relies on the enum order in UIDefine.Name: index -1 gives MessageBox (2), index
                // 0 gives MessageBox1 (2 + 0 + 1 = 3), and index 5 gives MessageBoxConnection (2 +
                // 5 + 1 = 8).
                get { return UIDefine.Name.MessageBox + MessageBoxIndex + 1; }
            }

            public CommandParam(MessageBoxDictType messageBoxDictType, Action confirmAction, Action cancelAction,
                string title, string content1, string warningContent, string confirmText, string cancelText,
                int messageBoxIndex, bool isCloseOnClick)
            {
                MessageBoxDictType = messageBoxDictType;
                TitleString = title;
                ContentString1 = content1;
                WarningContentString = warningContent;
                ConfirmString = confirmText;
                CancelString = cancelText;
                MessageBoxIndex = messageBoxIndex;
                IsCloseOnClick = isCloseOnClick;
                // The caller's actions are wrapped so that closing on click happens after the
                // caller's action runs; a null action still closes when IsCloseOnClick is set.
                ConfirmAction = () => Click(confirmAction);
                CancelAction = () => Click(cancelAction);
            }

            private void Click(Action action)
            {
                action?.Invoke();
                // IsCloseOnClick and MessageBoxIndex are read when the button is clicked, not when
                // the parameter is built, so later changes to the fields take effect.
                if (IsCloseOnClick)
                {
                    UISignalManager.Instance.CloseUISignal.Dispatch(UIName);
                }
            }
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            object[] showParams;
            // The plain MessageBox gets a positional array: cancel, confirm, title, content,
            // warning, then the table row. MessageTextBox gets no parameters, and every other box
            // receives this whole parameter object.
            switch (Param.UIName)
            {
                case UIDefine.Name.MessageBox:
                    showParams = new object[]
                    {
                        Param.CancelAction, Param.ConfirmAction, Param.TitleString, Param.ContentString1, Param.WarningContentString,
                        ManagerMediator.DataManager.GetTableData<TableTemplateMessageBox>((int)Param.MessageBoxDictType),
                    };
                    break;
                case UIDefine.Name.MessageTextBox:
                    showParams = null;
                    break;
                default:
                    showParams = new object[] { Param };
                    break;
            }
            // IsBackOpen stays false, so a message box is always opened as a fresh open.
            SignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = Param.UIName,
                ShowParams = showParams,
            });
        }
    }

    /// <summary>
    /// 关闭界面并提示界面的名字
    /// </summary>
    public class CloseUIAndPromptCommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            // The close is a no-op if the view is not open, but the prompt, which shows the enum
            // name as text, is shown either way.
            SignalManager.CloseUISignal.Dispatch(UIName);
            SignalManager.ShowPromptSignal.Dispatch(UIName.ToString());
        }
    }

    /// <summary>
    /// 换场景前关闭所有界面
    /// </summary>
    public class CloseAllUIBeforeChangeSceneCommand : UIBaseCommand
    {
        public override void Execute()
        {
            // Clearing FormerUIViews means no view from before the scene change is reopened when a
            // later full-screen view closes.
            Model.FormerUIViews.Clear();
            foreach (var loadState in Model.ActiveUIViews.ToArray())
            {
                // A copy is iterated because HideUI removes each entry; views are hidden without
                // their tween.
                HideUI(loadState.UIView, false);
            }
        }
    }

    /// <summary>
    /// 回到主界面
    /// </summary>
    public class ReturnToMainUICommand : UIBaseCommand
    {
        public override void Execute()
        {
            // The close-all signal is dispatched before the open, so the main view is added after
            // the existing views are hidden and is not among them.
            SignalManager.CloseAllUIBeforeChangeSceneSignal.Dispatch();
            SignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam() { UIName = UIDefine.Name.IdiomMain });
        }
    }

    /// <summary>
    /// 显示或隐藏所有打开的界面
    /// </summary>
    public class ShowHideAllUICommand : UIBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        public override void Execute()
        {
            // The live list is iterated because nothing is removed; the views stay open and only
            // their visibility and raycast blocking change.
            foreach (var loadState in Model.ActiveUIViews)
            {
                loadState.UIView.IsVisible = IsShow;
                loadState.UIView.IsBlocksRaycasts = IsShow;
            }
        }
    }

    /// <summary>
    /// 提示：最上层显示文字，几秒后隐藏
    /// </summary>
    public class ShowPromptCommand : UIBaseCommand
    {
        /// <summary>
        /// Seconds, passed as the delay to TaskQueueManager.DelayAction.
        /// </summary>
        public const float ShowTime = 2f;

        [Inject]
        public string Content { get; set; }

        public override void Execute()
        {
            var canvas = Model.GetCanvas(SortingLayerType.Top);
            // The Prompt node sits beside the layer canvases under the Top canvas template's
            // parent; it is created once with a Text component and reused.
            var prompt = canvas.transform.parent.Find("Prompt");
            if (null == prompt)
            {
                prompt = new GameObject("Prompt").transform;
                prompt.SetParent(canvas.transform.parent, false);
                prompt.gameObject.AddComponent<Text>();
            }
            prompt.GetComponent<Text>().text = Content;
            prompt.gameObject.SetActive(true);
            // Stopping the group cancels the previous pending hide, so each new prompt stays for
            // the full time; a second prompt at 1.5 s stays until 3.5 s, not 2 s.
            ManagerMediator.TaskQueueManager.StopGroup("ShowPrompt");
            ManagerMediator.TaskQueueManager.DelayAction(() => prompt.gameObject.SetActive(false), ShowTime, "ShowPrompt");
        }
    }
}

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面上的 3D 角色：没有渲染，只记录是否显示
    /// </summary>
    public interface IUI3DActorController
    {
        bool IsShow { get; set; }
    }

    public class ShowUI3DActorCommand : UIBaseCommand
    {
        [Inject]
        public IUI3DActorController Controller { get; set; }

        public override void Execute()
        {
            Controller.IsShow = true;
        }
    }

    public class HideUI3DActorCommand : UIBaseCommand
    {
        [Inject]
        public IUI3DActorController Controller { get; set; }

        public override void Execute()
        {
            Controller.IsShow = false;
        }
    }

    /// <summary>
    /// 获得经验的提示
    /// </summary>
    public class AddExpPromptCommand : UIBaseCommand
    {
        public class CommandParam
        {
            public int Exp;
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            // An Exp of 30 shows the text "+30".
            SignalManager.ShowPromptSignal.Dispatch("+" + Param.Exp);
        }
    }

    /// <summary>
    /// 战力变化的提示
    /// </summary>
    public class ZhanLiChangePromptCommand : UIBaseCommand
    {
        public class CommandParam
        {
            public int OldZhanLi;
            public int NewZhanLi;
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            // Going from 100 to 120 shows "+20", 100 to 90 shows "-10", and no change shows "+0".
            var change = Param.NewZhanLi - Param.OldZhanLi;
            SignalManager.ShowPromptSignal.Dispatch((change >= 0 ? "+" : string.Empty) + change);
        }
    }

    /// <summary>
    /// 场景背景：主层下的 SceneBackground 节点
    /// </summary>
    public class ShowOrHideSceneBackgroundCommand : UIBaseCommand
    {
        [Inject]
        public bool IsShow { get; set; }

        [Inject]
        public SpriteId SpriteId { get; set; }

        public override void Execute()
        {
            // The background lives under the Main canvas template's parent; it is loaded from
            // Resources only the first time.
            var parent = Model.GetCanvas(SortingLayerType.Main).transform.parent;
            var background = parent.Find("SceneBackground");
            if (null == background)
            {
                background = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/UIs/SceneBackground"), parent, false).transform;
                background.name = "SceneBackground";
                // As first sibling it comes before the layer canvases in the hierarchy.
                background.SetAsFirstSibling();
            }
            if (IsShow)
            {
                // The sprite is set only when showing; hiding leaves the last sprite on the node.
                SDK.UI.AutoInjectUI.TouchAutoInjectUI<SceneBackgroundElementView>(background.gameObject).SetBackground(SpriteId);
            }
            background.gameObject.SetActive(IsShow);
        }
    }
}
