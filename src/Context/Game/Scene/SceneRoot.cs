/*
 * Sets up the scene's context. When the SceneRoot component wakes, it publishes itself as the
 * shared instance and builds a SceneContext. The context's binding step passes the scene's signal
 * manager and model singletons, with StartCommand as the start command, to the generic
 * MapBindings. The scene model is a singleton whose Init, data-load and per-frame hooks are all
 * empty.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.Scene
{
    public class SceneRoot : ContextRoot<SceneRoot, SceneContext>
    {
        private void Awake()
        {
            // The shared instance is assigned before the context is built, so it is already set
            // while the SceneContext constructor runs.
            s_Instance = this;
            Context = new SceneContext(this);
        }
    }

    public class SceneStartSignal : Signal
    {
    }

    public class SceneContext : SignalMVCSContext<SceneStartSignal>
    {
        public SceneContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // Both arguments are the process-wide singletons, so every binding made here shares
            // the same signal manager and model.
            MapBindings<SceneSignalManager, SceneModel, StartCommand>(Singleton<SceneSignalManager>.Instance, Singleton<SceneModel>.Instance);
        }
    }

    public class SceneSignalManager : Singleton<SceneSignalManager>
    {
    }

    public class SceneModel : Singleton<SceneModel>, IModelSingleton
    {
        public void Init()
        {
        }

        public void OnLoadData()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }
    }
}

namespace com.bribevex.Context.Game.Scene
{
    /// <summary>
    /// 处理服务器消息的命令
    /// </summary>
    public interface IMessageHandleCommand
    {
    }
}
