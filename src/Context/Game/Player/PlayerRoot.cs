/*
 * Creates the player context and binds its signal manager and model singletons with the start
 * command. Neither class has members or behavior of its own: the model's lifecycle methods do
 * nothing.
 */
using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.Player
{
    public class PlayerRoot : ContextRoot<PlayerRoot, PlayerContext>
    {
        private void Awake()
        {
            s_Instance = this;
            Context = new PlayerContext(this);
        }
    }

    public class PlayerStartSignal : Signal
    {
    }

    public class PlayerContext : SignalMVCSContext<PlayerStartSignal>
    {
        public PlayerContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            // Only the shared model and signal bindings are made; no extra commands are bound.
            MapBindings<PlayerSignalManager, PlayerModel, StartCommand>(Singleton<PlayerSignalManager>.Instance, Singleton<PlayerModel>.Instance);
        }
    }

    public class PlayerSignalManager : Singleton<PlayerSignalManager>
    {
    }

    public class PlayerModel : Singleton<PlayerModel>, IModelSingleton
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
