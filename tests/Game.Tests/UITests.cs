/*
 * Drives UI screens through UISignalManager signals and waits with Host.Boot.Wait so that the
 * dispatched commands take effect. Results are read from the text dump of Host.Boot.Show and from
 * UIModel. The tests cover message boxes, the caching and destruction of closed screens, the
 * prompt, red points, and a scroll list of toggles with a selection limit.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class UITests : GameTest
    {
        static UISignalManager Signals { get { return UISignalManager.Instance; } }

        /// <summary>
        /// The index picks which message box screen opens, as the cases in the first test show.
        /// Every other argument is the same for all cases.
        /// </summary>
        static OpenMessageBoxCommand.CommandParam Box(int index, System.Action confirm, System.Action cancel)
        {
            return new OpenMessageBoxCommand.CommandParam(MessageBoxDictType.ExitTishi, confirm, cancel, "标题", "内容", "警告", "好的", "算了", index, true);
        }

        // 打开一个提示框，看到文字，点击按钮：动作执行，提示框关闭
        static string OpenAndClick(int index, string name, string text, string button)
        {
            // The confirm and cancel lambdas append to this local, so the return value shows which
            // action a click ran, or "" if none ran.
            var log = "";
            Signals.OpenMessageBoxSignal.Dispatch(Box(index, () => log += "confirm", () => log += "cancel"));
            Host.Boot.Wait(0.1f);
            var show = Host.Boot.Show();
            Assert.Contains("[" + name + "]", show);
            Assert.Contains(text, show);
            Assert.True(Host.Boot.Click(name, button));
            Host.Boot.Wait(0.1f);
            // The screen name must spell a UIDefine.Name member exactly, or Enum.Parse throws.
            Assert.False(UIModel.Instance.IsUIActive((UIDefine.Name)System.Enum.Parse(typeof(UIDefine.Name), name)));
            return log;
        }

        [Fact]
        public void EachMessageBoxShowsItsTextsAndItsButtonsRunTheirActionsAndClose()
        {
            // Index -1 opens MessageBox, whose left button reads 取消 rather than the cancel text
            // passed in.
            Assert.Equal("cancel", OpenAndClick(-1, "MessageBox", "Panel/LeftButton/Text = 取消", "Panel/LeftButton"));
            Assert.Equal("confirm", OpenAndClick(-1, "MessageBox", "Panel/TipText = 内容", "Panel/RightButton"));
            Assert.Equal("confirm", OpenAndClick(0, "MessageBox1", "Panel/Cancel/Text = 算了", "Panel/Confirm"));
            Assert.Equal("cancel", OpenAndClick(1, "MessageBox2", "Panel/Title/Text = 标题", "Panel/Cancel"));
            Assert.Equal("confirm", OpenAndClick(2, "MessageBox3", "Panel/Content = 内容", "Panel/Confirm"));
            // Quit on MessageTextBox runs neither action, so the log stays empty.
            Assert.Equal("", OpenAndClick(3, "MessageTextBox", "WarningTipText1 = 请注意", "Quit"));
            Assert.Equal("cancel", OpenAndClick(4, "MessageBoxBuy", "Panel/Title/Text = 标题", "Panel/LeftButton"));
            Assert.Equal("confirm", OpenAndClick(5, "MessageBoxConnection", "Panel/Confirm/Text = 好的", "Panel/Confirm"));
        }

        [Fact]
        public void ClosedScreenIsCachedReusedAndDestroyedAfterItsCacheTime()
        {
            Signals.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomGetTiLi });
            Host.Boot.Wait(0.1f);
            var view = UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomGetTiLi);
            Signals.CloseUISignal.Dispatch(UIDefine.Name.IdiomGetTiLi);
            Host.Boot.Wait(0.1f);
            // After closing, the view sits in CachedUIViewDict, and reopening gets back the same
            // object.
            Assert.True(UIModel.Instance.CachedUIViewDict.ContainsKey(UIDefine.Name.IdiomGetTiLi));
            Signals.OpenUISignal.Dispatch(new OpenUICommand.CommandParam { UIName = UIDefine.Name.IdiomGetTiLi });
            Host.Boot.Wait(0.1f);
            Assert.Same(view, UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomGetTiLi));

            Signals.CloseUISignal.Dispatch(UIDefine.Name.IdiomGetTiLi);
            // 61 s is past the cache time this test expects. After it, the entry is gone and the
            // view is destroyed.
            Host.Boot.Wait(61);
            Assert.False(UIModel.Instance.CachedUIViewDict.ContainsKey(UIDefine.Name.IdiomGetTiLi));
            // This uses == rather than Assert.Null, so any equality operator defined for the
            // view's type decides, not a plain reference check.
            Assert.True(view == null);
        }

        [Fact]
        public void PromptShowsAndGoes()
        {
            Signals.ShowPromptSignal.Dispatch("你好");
            Host.Boot.Wait(0.1f);
            Assert.Contains("[Prompt] 你好", Host.Boot.Show());
            // Waiting the command's own ShowTime on top of the 0.1 s is enough for the prompt to
            // be gone.
            Host.Boot.Wait(ShowPromptCommand.ShowTime);
            Assert.DoesNotContain("[Prompt]", Host.Boot.Show());
        }

        [Fact]
        public void RedPointShowsUpItsParentsAndClears()
        {
            var redPoints = UIRedPointManager.Instance;
            // 900 and 901 are linked so that 900 shows while 901 is set. 900 hides again when 901
            // is cleared, whether by SetRedPoint or by SetAllRedPointFalseFromSelfId.
            redPoints.InitRedPoint(900, 901, 0);
            redPoints.InitRedPoint(901, 0, 900);
            redPoints.SetRedPoint(901, true);
            Assert.True(redPoints.GetShowOrHideRedPointByRedId(900));
            redPoints.SetRedPoint(901, false);
            Assert.False(redPoints.GetShowOrHideRedPointByRedId(900));
            redPoints.SetRedPoint(901, true);
            redPoints.SetAllRedPointFalseFromSelfId(901);
            Assert.False(redPoints.GetShowOrHideRedPointByRedId(900));
            redPoints.SetRedPoint(901, true);
            redPoints.Clear();
            Assert.False(redPoints.GetShowOrHideRedPointByRedId(901));
        }

        // 多选列表：最多两个
        class ChoiceList : UIScrollToggleElementView
        {
            public ChoiceList(Transform transform) : base(transform, null) { }
            public override int ElementCount() { return 3; }
            public override string GetElementPrefabResourcePath() { return "Prefabs/UIs/Choice"; }
            /// <summary>
            /// Registers first, then initialises with 2 as the last argument, the limit of two
            /// selections.
            /// </summary>
            public void Open() { OnRegister(); Init(null, false, -1, false, null, 2); }
            public void Choose(int dataIndex) { OnSetElementToggle(dataIndex, OnGetElementToggle(dataIndex)); }
        }

        [Fact]
        public void MultiChoiceListKeepsItsLimitAndMarksItsElements()
        {
            var list = new ChoiceList(Object.Instantiate(Resources.Load<GameObject>("Prefabs/UIs/ChoiceList")).transform);
            // 内容还没建好（或已销毁）时，等待协程直接结束
            var wait = list.WaitForFinishInitializeElementAsync();
            // Calling MoveNext by hand runs the coroutine to its end without Unity scheduling it.
            while (wait.MoveNext()) { }
            list.Open();
            foreach (var dataIndex in new[] { 0, 1, 2, 0 }) list.Choose(dataIndex);
            // 0 and 1 are chosen, 2 is refused at the limit, and choosing 0 again drops it,
            // leaving only 1.
            Assert.Equal(new[] { 1 }, list.MultiSelected);
            Assert.False(list.GetByDataIndex(0).GameObject.GetComponent<Toggle>().isOn);
            Assert.True(list.GetByDataIndex(1).GameObject.GetComponent<Toggle>().isOn);
        }
    }
}
