/*
 * Changes level, gold, stamina and the music flag, restarts, then checks that each value came
 * back, both in IdiomModel and in the gold shown on the title bar.
 */
using com.bribevex;
using com.bribevex.Context.Game.Idiom;
using Xunit;

namespace Game.Tests
{
    public class SaveTests : GameTest
    {
        [Fact]
        public void ARestartKeepsLevelGoldStaminaAndMusic()
        {
            var model = IdiomModel.Instance;
            var isMusicOn = ManagerMediator.GameRecord.System.IsMusicOn;
            model.Level = 7;
            model.Gold = 42;
            model.SetTiLi(-3);
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/Music"));
            Restart();
            model = IdiomModel.Instance;
            Assert.Equal(7, model.Level);
            Assert.Equal(42, model.Gold);
            // 7 is the starting stamina of 10 that StartTests sees, less the 3 given to SetTiLi.
            Assert.Equal(7, model.TiLi);
            Assert.Equal(!isMusicOn, ManagerMediator.GameRecord.System.IsMusicOn);
            Assert.Contains("Panel/IdiomUITitleElementView/Gold/Value = 42", Host.Boot.Show());
        }
    }
}
