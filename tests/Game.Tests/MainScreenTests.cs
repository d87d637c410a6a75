/*
 * Tests main-screen features that need no grid: the get-stamina screen with its rewarded video,
 * the turntable, and the random reward that appears after stamina has been used. Each test sets
 * the model fields it needs, clicks through named object paths, and then checks the model's
 * counts.
 */
using System.Linq;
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
        public void WithoutStaminaTheGetStaminaScreenOpensAndItsVideoGivesStaminaOnceOneIsReady()
        {
            BackToMain();
            // With zero stamina, the start button opens the get-stamina screen and not a level.
            Model.TiLi = 0;
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/GoToAnswer"));
            Host.Boot.Wait(0.5f);
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomGetTiLi));
            // While no video is ready, the button leaves stamina at 0. Once a video is ready, the
            // same button fills stamina to the maximum and closes the screen.
            IdiomSDKManager.SetVideoReady(false);
            Assert.True(Host.Boot.Click("IdiomGetTiLi", "Panel/GetTiLi"));
            Assert.Equal(0, Model.TiLi);

            IdiomSDKManager.SetVideoReady(true);
            Assert.True(Host.Boot.Click("IdiomGetTiLi", "Panel/GetTiLi"));
            Host.Boot.Wait(0.5f);
            Assert.Equal(Model.MaxTiLiCount, Model.TiLi);
            Assert.False(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomGetTiLi));
        }

        /// <summary>
        /// Snapshot of the four counts a turntable prize can raise, kept in a fixed order so they
        /// can be compared pairwise.
        /// </summary>
        int[] Items() { return new[] { Model.Gold, Model.TiLi, Model.HintCount, Model.DeblockingCount }; }

        [Fact]
        public void TurntableSpinCostsATimeAddsItsPrizeAndStopsWhenNoTimesAreLeft()
        {
            BackToMain();
            Model.TiLi = 0;
            // One spin left, so the start button must fail after this spin.
            Model.RemainTimesTurntable = 1;
            var before = Items();
            // The trailing space is part of the object path.
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Turntable "));
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/TurntableView/StartTurn"));
            Host.Boot.Wait(4);
            Assert.Equal(0, Model.RemainTimesTurntable);
            Assert.Contains("Panel/Value = ×", Host.Boot.Show());
            // At least one of the four counts rose after the spin.
            Assert.Contains(true, before.Zip(Items(), (b, a) => a > b));
            Assert.True(Host.Boot.Click("IdiomGetSomethingSuccess", "Panel/Ok"));
            Assert.False(Host.Boot.Click("IdiomMain", "Panel/TurntableView/StartTurn"));
        }

        [Fact]
        public void AfterThreeStaminaUsesARandomRewardCanBeClaimed()
        {
            // Closes every UI first so the main screen is opened fresh by BackToMain.
            UISignalManager.Instance.CloseAllUIBeforeChangeSceneSignal.Dispatch();
            Host.Boot.Wait(0.1f);
            // Three stamina uses is enough to make the random reward available.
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
            // The reward raised gold or stamina.
            Assert.True(Model.Gold > gold || Model.TiLi > stamina);
        }
    }
}
