using com.bribevex.Common;
using com.bribevex.Context.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class UITests
    {
        static UISignalManager Signals { get { return UISignalManager.Instance; } }

        static OpenMessageBoxCommand.CommandParam Box(int index, System.Action confirm, System.Action cancel)
        {
            return new OpenMessageBoxCommand.CommandParam(MessageBoxDictType.ExitTishi, confirm, cancel, "标题", "内容", "警告", "好的", "算了", index, true);
        }

        [Fact]
        public void MessageBoxShowsItsTextsAndEachButtonRunsItsActionAndCloses()
        {
            var log = "";
            Signals.OpenMessageBoxSignal.Dispatch(Box(0, () => log += "confirm", () => log += "cancel"));
            Host.Boot.Wait(0.1f);
            var show = Host.Boot.Show();
            Assert.Contains("[MessageBox1]", show);
            Assert.Contains("Panel/Title/Text = 标题", show);
            Assert.Contains("Panel/Content = 内容", show);
            Assert.Contains("Panel/Cancel/Text = 算了", show);
            Assert.True(Host.Boot.Click("MessageBox1", "Panel/Confirm"));
            Assert.Equal("confirm", log);
            Assert.False(UIModel.Instance.IsUIActive(UIDefine.Name.MessageBox1));

            Signals.OpenMessageBoxSignal.Dispatch(Box(2, () => log += "+ok", null));
            Host.Boot.Wait(0.1f);
            Assert.Contains("[MessageBox3]", Host.Boot.Show());
            Assert.True(Host.Boot.Click("MessageBox3", "Panel/Confirm"));
            Assert.Equal("confirm+ok", log);
            Assert.False(UIModel.Instance.IsUIActive(UIDefine.Name.MessageBox3));
        }

        [Fact]
        public void ClosedScreenIsCachedReusedAndDestroyedAfterItsCacheTime()
        {
            Signals.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomGetTiLi });
            Host.Boot.Wait(0.1f);
            var view = UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomGetTiLi);
            Signals.CloseUISignal.Dispatch(UIDefine.Name.IdiomGetTiLi);
            Host.Boot.Wait(0.1f);
            Assert.True(UIModel.Instance.CachedUIViewDict.ContainsKey(UIDefine.Name.IdiomGetTiLi));
            Signals.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomGetTiLi });
            Host.Boot.Wait(0.1f);
            Assert.Same(view, UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomGetTiLi));

            Signals.CloseUISignal.Dispatch(UIDefine.Name.IdiomGetTiLi);
            Host.Boot.Wait(61);
            Assert.False(UIModel.Instance.CachedUIViewDict.ContainsKey(UIDefine.Name.IdiomGetTiLi));
            Assert.True(view == null);
        }

        [Fact]
        public void PromptShowsAndGoes()
        {
            Signals.ShowPromptSignal.Dispatch("你好");
            Host.Boot.Wait(0.1f);
            Assert.Contains("[Prompt] 你好", Host.Boot.Show());
            Host.Boot.Wait(ShowPromptCommand.ShowTime);
            Assert.DoesNotContain("[Prompt]", Host.Boot.Show());
        }

        [Fact]
        public void RedPointShowsUpItsParentsAndClears()
        {
            var redPoints = UIRedPointManager.Instance;
            redPoints.InitRedPoint(900, 901, 0);
            redPoints.InitRedPoint(901, 0, 900);
            redPoints.SetRedPoint(901, true);
            Assert.True(redPoints.GetShowOrHideRedPointByRedId(900));
            redPoints.SetRedPoint(901, false);
            Assert.False(redPoints.GetShowOrHideRedPointByRedId(900));
            redPoints.SetRedPoint(901, true);
            redPoints.Clear();
            Assert.False(redPoints.GetShowOrHideRedPointByRedId(901));
        }
    }
}
