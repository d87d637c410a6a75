/*
 * Base pieces for contexts. StartContext creates a named child object, adds the root component and
 * records the context's model in a shared list. TickModel ticks every recorded model each frame in
 * registration order. SignalMVCSContext binds the signal manager and model so other contexts can
 * inject them, and ties a fresh start signal to its start command; BindUIView pairs a view with
 * its mediator.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 上下文的根对象：持有自己的上下文
    /// </summary>
    public class ContextRoot<TRoot, TContext> : MonoBehaviour where TRoot : ContextRoot<TRoot, TContext>
    {
        /// <summary>
        /// Not assigned here; a derived root has to set it, or Instance returns null.
        /// </summary>
        protected static TRoot s_Instance;

        public static TRoot Instance
        {
            get { return s_Instance; }
        }

        public TContext Context { get; set; }

        protected virtual void OnDestroy()
        {
        }
    }

    /// <summary>
    /// 模型：游戏开始时 Init 和 OnLoadData，之后每帧 Tick
    /// </summary>
    public interface IModelSingleton
    {
        void Init();
        void OnLoadData();
        void Tick(float deltaTimeInSecond);
    }

    public static class ContextUtils
    {
        public static readonly List<IModelSingleton> AllModelSingletons = new List<IModelSingleton>();

        /// <summary>
        /// 在 parent 下创建上下文的根对象，记下它的模型
        /// </summary>
        public static TRoot StartContext<TRoot>(Transform parent, IModelSingleton model) where TRoot : MonoBehaviour
        {
            var go = new GameObject(typeof(TRoot).Name);
            // False keeps the new object's local position rather than its world position.
            go.transform.SetParent(parent, false);
            // The same model passed twice is recorded once, so it is not ticked twice per frame. A
            // null model is allowed and not recorded.
            if (null != model && !AllModelSingletons.Contains(model))
            {
                AllModelSingletons.Add(model);
            }
            return go.AddComponent<TRoot>();
        }

        public static void TickModel(float deltaTimeInSecond)
        {
            foreach (var model in AllModelSingletons)
            {
                model.Tick(deltaTimeInSecond);
            }
        }
    }

    /// <summary>
    /// 以信号驱动的上下文：信号管理器和模型跨上下文可注入，开始信号绑定开始命令
    /// </summary>
    public class SignalMVCSContext<TStartSignal> : MVCSContext where TStartSignal : strange.extensions.signal.impl.Signal, new()
    {
        public SignalMVCSContext(MonoBehaviour view) : base(view)
        {
        }

        protected void MapBindings<TSignalManager, TModel, TStartCommand>(TSignalManager signalManager, TModel model)
            where TStartCommand : Command
        {
            InjectionBinder.Bind<TSignalManager>().ToValue(signalManager).CrossContext();
            InjectionBinder.Bind<TModel>().ToValue(model).CrossContext();
            // The start signal is bound as one instance, and the command is bound to that same
            // instance, so dispatching the injected signal runs TStartCommand. Unlike the two
            // bindings above, it stays within this context.
            InjectionBinder.Bind<TStartSignal>().ToValue(new TStartSignal());
            CommandBinder.Bind(InjectionBinder.GetInstance<TStartSignal>()).To<TStartCommand>();
        }

        protected void BindUIView<TView, TMediator>()
        {
            MediationBinder.Bind<TView>().To<TMediator>();
        }
    }

    /// <summary>
    /// 命令的基类
    /// </summary>
    public abstract class CommandBase : Command
    {
    }

    /// <summary>
    /// 没有启动工作的上下文的开始命令
    /// </summary>
    public class StartCommand : CommandBase
    {
        public override void Execute()
        {
        }
    }
}
