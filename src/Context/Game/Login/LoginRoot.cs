/*
 * Builds the login context. Awake creates it, and MapBindings ties the login-enter and relogin
 * signals to their commands. LoginEnterCommand saves the SDK account with the platform id, and
 * ReloginCommand clears the stored account and the SDK login flag. Both then call GotoLogin, which
 * opens the idiom main screen.
 */
using com.bribevex.ChannelSDK;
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
            // The instance is assigned before the context is built, as in the other roots.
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
            // Two extra command bindings are added on top of the shared model and signal setup.
            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.LoginEnterSignal).To<LoginEnterCommand>();
            CommandBinder.Bind(Singleton<LoginSignalManager>.Instance.CommandSignalManager.ReloginSignal).To<ReloginCommand>();
        }
    }

    public class LoginSignalManager : Singleton<LoginSignalManager>
    {
        /// <summary>
        /// Command signals drive the commands bound in LoginContext; view signals are for screens
        /// to listen to.
        /// </summary>
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();

        public class CommandManager
        {
            // SDK 登录成功，进入游戏
            public readonly Signal<bool> LoginEnterSignal = new Signal<bool>();
            // SDK 登出，重新登录
            public readonly Signal ReloginSignal = new Signal();
        }

        public class ViewManager
        {
            // 应用宝渠道初始化完成
            public readonly Signal LoginYYBSignal = new Signal();
        }
    }

    /// <summary>
    /// 保存 SDK 登录的账号，进入游戏
    /// </summary>
    public class LoginEnterCommand : CommandBase
    {
        public override void Execute()
        {
            var model = Singleton<LoginModel>.Instance;
            // The platform id is stored as the decimal text of its integer value, along with the
            // account, password and SDK data held by the model.
            ManagerMediator.GameRecord.SaveAccountInfo(model.AccountId, model.Password, ((int)AllSDKManager.PlatformId).ToString(), model.SDKData);
            model.GotoLogin();
        }
    }

    /// <summary>
    /// 清掉登出的账号，回到登录入口
    /// </summary>
    public class ReloginCommand : CommandBase
    {
        public override void Execute()
        {
            var model = Singleton<LoginModel>.Instance;
            // Credentials are emptied and the SDK login flag cleared before the main screen opens
            // again.
            model.AccountId = string.Empty;
            model.Password = string.Empty;
            AllSDKManager.haveLogin = false;
            model.GotoLogin();
        }
    }

    /// <summary>
    /// 登录：渠道数据准备好后进入成语主界面
    /// </summary>
    public class LoginModel : Singleton<LoginModel>, IModelSingleton
    {
        public SDKData SDKData { get; set; }
        public string AccountId { get; set; }
        public string Password { get; set; }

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
            // Only logs and opens the idiom main screen; it takes no account data.
            LogManager.Log("GotoLogin");
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
            {
                UIName = UIDefine.Name.IdiomMain
            });
        }
    }
}
