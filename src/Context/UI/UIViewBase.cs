/*
 * Base classes for views and mediators. A view binds its marked child nodes on Awake, before the
 * framework's own Awake, and passes its OnClick as the click handler when it implements
 * IAutoInjectUI. A mediator routes a clicked listener to a single mapped action or to an array
 * handler that receives the listener's index.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using strange.extensions.mediation.impl;

namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面视图的基类：醒来时注入 [AutoUIInject] 节点
    /// </summary>
    public class UIViewBase : View
    {
        protected override void Awake()
        {
            var autoInjectUI = this as IAutoInjectUI;
            // Injection runs before base.Awake, so the nodes are bound before the framework
            // processes the view.
            AutoInjectUI.Inject(this, transform, null == autoInjectUI ? null : new EventTriggerListener.PointerDelegate(autoInjectUI.OnClick));
            base.Awake();
        }
    }

    /// <summary>
    /// 界面中介的基类：按钮点击交给 ViewEventTriggerActions 或 ArrayViewEventTriggerActions
    /// </summary>
    public class UIMediator : Mediator
    {
        protected Dictionary<EventTriggerListener, Action> ViewEventTriggerActions;

        protected Dictionary<EventTriggerListener[], Action<int>> ArrayViewEventTriggerActions;

        public UIModel UIModel
        {
            get { return UIModel.Instance; }
        }

        public UISignalManager UISignalManager
        {
            get { return UISignalManager.Instance; }
        }

        protected void OnClick(EventTriggerListener listener)
        {
            if (null == listener)
            {
                return;
            }

            Action action;
            // A listener in the single-action map is handled there and never reaches the array
            // maps.
            if (null != ViewEventTriggerActions && ViewEventTriggerActions.TryGetValue(listener, out action))
            {
                action?.Invoke();
                return;
            }

            if (null == ArrayViewEventTriggerActions)
            {
                return;
            }
            foreach (var pair in ArrayViewEventTriggerActions)
            {
                // A listener third in its array calls the handler with 2; the first array found to
                // contain it wins.
                var index = Array.IndexOf(pair.Key, listener);
                if (index >= 0)
                {
                    pair.Value?.Invoke(index);
                    return;
                }
            }
        }
    }
}
