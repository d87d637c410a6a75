using com.bribevex.Common;
using com.bribevex.Context.UI;
using strange.extensions.signal.impl;
using UnityEngine;

namespace com.bribevex.Context.Game.Login
{
    public class LoginRoot : ContextRoot<LoginRoot, LoginContext>
    {
        private void Awake()
        {
            s_Instance = this;
            Context = new LoginContext(this);
        }
    }

    public class LoginStartSignal : Signal
    {
    }

    public class LoginContext : SignalMVCSContext<LoginStartSignal>
    {
        public LoginContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void MapBindings()
        {
            MapBindings<LoginSignalManager, LoginModel, StartCommand>(Singleton<LoginSignalManager>.Instance, Singleton<LoginModel>.Instance);
        }
    }

    public class LoginSignalManager : Singleton<LoginSignalManager>
    {
    }

    /// <summary>
    /// 登录：渠道数据准备好后进入成语主界面
    /// </summary>
    public class LoginModel : Singleton<LoginModel>, IModelSingleton
    {
        public SDKData SDKData { get; set; }

        public void Init()
        {
        }

        public void OnLoadData()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }

        public void GotoLogin()
        {
            LogManager.Log("GotoLogin");
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomMain
            });
        }
    }
}
