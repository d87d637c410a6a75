/*
 * UI commands that open and close views through the lists shared in UIModel. Opening first
 * requires both a config entry and a registered view type. It then reuses an open view or a cached
 * one, or builds a new canvas and prefab instance. A full-screen open hides every active view and
 * records the ones that can be reopened in FormerUIViews. Closing a full-screen view dispatches
 * BackOpenFormerUIsSignal. That command empties the list and reopens each recorded view through
 * OpenUISignal with IsBackOpen set.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    public abstract class UIBaseCommand : CommandBase
    {
        public UIModel Model
        {
            get { return UIModel.Instance; }
        }

        public UISignalManager SignalManager
        {
            get { return UISignalManager.Instance; }
        }

        /// <summary>
        /// 隐藏界面并移出打开列表
        /// </summary>
        protected void HideUI(UIView view, bool isPlayTween = true)
        {
            // The view is removed from the open list before it hides, so GetActiveUIView stops
            // returning it even while its hide tween plays.
            Model.ActiveUIViews.Remove(view.UILoadState);
            view.Hide(isPlayTween);
        }
    }

    public class UIStartCommand : UIBaseCommand
    {
        public override void Execute()
        {
        }
    }

    /// <summary>
    /// 打开界面：已打开的重新显示，缓存的取出显示，否则从预制体创建；全屏界面盖住之前的界面
    /// </summary>
    public class OpenUICommand : UIBaseCommand
    {
        public class CommandParam
        {
            public UIDefine.Name UIName;
            public object[] ShowParams;
            public bool IsBackOpen;
        }

        [Inject]
        public CommandParam Param { get; set; }

        public override void Execute()
        {
            // Reading Model.UIConfig loads the config on first use, and that load fills
            // UIDefine.NameDefineDict, so it has to happen before the dictionary lookup below.
            var uiData = Model.UIConfig.GetUIData(Param.UIName);
            KeyValuePair<Type, GameObject> define;
            // A name in the config with no matching view class is never added to NameDefineDict,
            // so it is rejected here too.
            if (null == uiData || !UIDefine.NameDefineDict.TryGetValue(Param.UIName, out define))
            {
                LogManager.LogError("UI is not defined: ", Param.UIName);
                return;
            }

            Model.OpenUIStartTime = Time.realtimeSinceStartup;
            var view = Model.GetActiveUIView(Param.UIName);
            if (null != view)
            {
                // An already open view is taken out of the list so the Add at the end puts it back
                // as the newest entry, with no duplicate and without being hidden by the
                // full-screen loop.
                Model.ActiveUIViews.Remove(view.UILoadState);
            }
            else
            {
                UIModel.CachedUIView cachedUIView;
                if (Model.CachedUIViewDict.TryGetValue(Param.UIName, out cachedUIView))
                {
                    // Removing the cache entry keeps UIModel.Tick from destroying the reused view;
                    // Tick then drops the name from its expiry queue because the entry is missing.
                    Model.CachedUIViewDict.Remove(Param.UIName);
                    view = cachedUIView.UILoadState.UIView;
                }
                else
                {
                    view = Create(uiData, define);
                }
            }

            if (UIDefine.OpenType.FullScreen == uiData.Type)
            {
                // The loop runs over a copy because HideUI removes entries from ActiveUIViews. The
                // view being opened is not in the list at this point, so it is never hidden here.
                foreach (var loadState in Model.ActiveUIViews.ToArray())
                {
                    // Only names that can be back-opened are recorded, and each is recorded once
                    // even if several full-screen opens stack.
                    if (UIView.CanBackOpenTo(loadState.UIView.UIName) && !Model.FormerUIViews.Contains(loadState.UIView.UIName))
                    {
                        Model.FormerUIViews.Add(loadState.UIView.UIName);
                    }
                    HideUI(loadState.UIView, false);
                }
            }

            Model.ActiveUIViews.Add(view.UILoadState);
            view.Show(true, Param.ShowParams, Param.IsBackOpen);
        }

        private UIView Create(UIConfig.UIData uiData, KeyValuePair<Type, GameObject> define)
        {
            var canvasTemplate = Model.GetCanvas(uiData.SortingLayerType);
            // Each view gets its own clone of its layer's inactive canvas template, placed beside
            // the template and named after the UI.
            var canvas = UnityEngine.Object.Instantiate(canvasTemplate.gameObject, canvasTemplate.transform.parent, false);
            canvas.name = uiData.Name.ToString();
            var go = UnityEngine.Object.Instantiate(define.Value, canvas.transform, false);
            go.name = uiData.Name.ToString();
            // The prefab instance starts inactive; Show on the view is what displays it.
            go.SetActive(false);

            // The component type comes from NameDefineDict, where UIConfig.Load registered the
            // class whose name is the UI name plus UIView.
            var view = (UIView)go.AddComponent(define.Key);
            view.UIName = uiData.Name;
            view.UIData = uiData;
            view.SortingLayerType = uiData.SortingLayerType;
            view.UILoadState = new UILoadState() { UIView = view };
            view.Canvas = canvas.GetComponent<Canvas>();
            return view;
        }
    }

    /// <summary>
    /// 关闭界面；关闭的是全屏界面时，重新打开被它盖住的界面
    /// </summary>
    public class CloseUICommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            // Closing a view that is not open does nothing, including no back-open.
            var view = Model.GetActiveUIView(UIName);
            if (null == view)
            {
                return;
            }

            HideUI(view);
            if (UIDefine.OpenType.FullScreen == view.UIData.Type)
            {
                // The closed view's own name is passed so the back-open step can skip it if it was
                // also recorded.
                SignalManager.BackOpenFormerUIsSignal.Dispatch(UIName);
            }
        }
    }

    /// <summary>
    /// 重新打开被全屏界面盖住的界面
    /// </summary>
    public class BackOpenFormerUIsCommand : UIBaseCommand
    {
        [Inject]
        public UIDefine.Name UIName { get; set; }

        public override void Execute()
        {
            // The list is copied and cleared before any reopen. Each dispatched full-screen open
            // may add names to FormerUIViews again, which must not change the list being iterated
            // or leave stale entries.
            var formerUIViews = Model.FormerUIViews.ToArray();
            Model.FormerUIViews.Clear();
            foreach (var uiName in formerUIViews)
            {
                if (uiName != UIName)
                {
                    SignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                    {
                        UIName = uiName,
                        IsBackOpen = true,
                    });
                }
            }
        }
    }
}
