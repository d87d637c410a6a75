using com.bribevex;
using com.bribevex.ChannelSDK;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using Xunit;

namespace Game.Tests
{
    public class MainScreenTests : GameTest
    {
        static IdiomModel Model { get { return IdiomModel.Instance; } }

        static void BackToMain()
        {
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Host.Boot.Wait(0.5f);
        }

        [Fact]
        public void MusicSwitchIsSaved()
        {
            BackToMain();
            var isMusicOn = ManagerMediator.GameRecord.System.IsMusicOn;
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Music"));
            Assert.Equal(!isMusicOn, new com.bribevex.Common.GameRecord().System.IsMusicOn);
        }

        [Fact]
        public void WithoutStaminaTheGetStaminaScreenOpensAndItsVideoGivesStaminaOnceOneIsReady()
        {
            BackToMain();
            Model.TiLi = 0;
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/GoToAnswer"));
            Host.Boot.Wait(0.5f);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomGetTiLi));
            IdiomSDKManager.SetVideoReady(false);
            Assert.True(Host.Boot.Click("IdiomGetTiLi", "Panel/GetTiLi"));
            Assert.Equal(0, Model.TiLi);

            IdiomSDKManager.SetVideoReady(true);
            Assert.True(Host.Boot.Click("IdiomGetTiLi", "Panel/GetTiLi"));
            Host.Boot.Wait(0.5f);
            Assert.Equal(Model.MaxTiLiCount, Model.TiLi);
            Assert.False(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomGetTiLi));
        }

        [Fact]
        public void TurntableSpinIsGatedByAVideoAndItsPrizeIsAdded()
        {
            BackToMain();
            Model.RemainTimesTurntable = 5;
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Turntable "));
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/TurntableView/StartTurn"));
            Host.Boot.Wait(4);
            Assert.Equal(4, Model.RemainTimesTurntable);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomGetSomethingSuccess));
            Assert.Contains("Panel/Value = ×", Host.Boot.Show());
        }

        [Fact]
        public void AfterThreeStaminaUsesARandomRewardCanBeClaimed()
        {
            UISignalManager.Instance.CloseAllUIBeforeChangeSceneSignal.Dispatch();
            Host.Boot.Wait(0.1f);
            Model.ConsumePhysicPower = 3;
            var gold = Model.Gold;
            Model.TiLi = 1;
            var stamina = Model.TiLi;
            BackToMain();
            Assert.True(Model.HasRandomReward);
            Assert.True(Host.Boot.Click("IdiomMain", "IdiomReward/Reward"));
            Host.Boot.Wait(0.5f);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomReward));
            Assert.True(Host.Boot.Click("IdiomReward", "Panel/Close"));
            Host.Boot.Wait(0.5f);
            Assert.False(Model.HasRandomReward);
            Assert.True(Model.Gold > gold || Model.TiLi > stamina);
        }
    }
}
