using com.bribevex.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.GuangBo
{
    public class GuangBoRoot : ContextRoot<GuangBoRoot, GuangBoContext>
    {
        private void Awake()
        {
            s_Instance = this;
            Context = new GuangBoContext(this);
        }
    }

    public class GuangBoStartSignal : Signal
    {
    }

    public class GuangBoContext : SignalMVCSContext<GuangBoStartSignal>
    {
        public GuangBoContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<GuangBoSignalManager, GuangBoModel, StartCommand>(Singleton<GuangBoSignalManager>.Instance, Singleton<GuangBoModel>.Instance);
        }
    }

    public class GuangBoSignalManager : Singleton<GuangBoSignalManager>
    {
    }

    /// <summary>
    /// 广播：应用回到前台时播放，进入后台时停止
    /// </summary>
    public class GuangBoModel : Singleton<GuangBoModel>, IModelSingleton
    {
        public bool IsPlaying { get; private set; }

        public void Init()
        {
        }

        public void OnLoadData()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }

        public void PlayGuangBo()
        {
            IsPlaying = true;
        }

        public void StopGuangBo()
        {
            IsPlaying = false;
        }
    }
}
