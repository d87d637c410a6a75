/*
 * Plays levels through the real fill-in-the-blank screen and provides helpers that other test
 * classes reuse. OpenLevel starts a chosen level from the main screen. ClickAnswer picks a right
 * or a wrong tile for the selected cell. Finish answers until the success screen opens. The tests
 * cover progression past the last configured level, stamina cost and rewards, wrong idioms and
 * refilling them, cells shared by two idioms, and barriers.
 */
using System.Linq;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using Xunit;

namespace Game.Tests
{
    public class LevelTests : GameTest
    {
        static IdiomModel Model { get { return IdiomModel.Instance; } }

        internal static IdiomFillInTheBlankUIView OpenLevel(int level)
        {
            // Returns to main so the start button is there. It then sets the level, marks the last
            // level as passed and fills stamina, so starting the level is never refused.
            UISignalManager.Instance.ReturnToMainUISignal.Dispatch();
            Model.Level = level;
            Model.LastLevelIsPass = true;
            Model.SetTiLi(Model.MaxTiLiCount);
            Host.Boot.Wait(0.5f);
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/GoToAnswer"));
            Host.Boot.Wait(2);
            return (IdiomFillInTheBlankUIView)UIModel.Instance.GetActiveUIView(UIDefine.Name.IdiomFillInTheBlank);
        }

        // 点击与选中格子相同的答案字
        internal static void ClickAnswer(IdiomFillInTheBlankUIView view, bool isRight)
        {
            var word = view.SelectedIdiomWord.IdiomWord.Word;
            // With isRight true, picks the first visible tile whose character matches the selected
            // cell. With false, picks the first visible tile whose character differs.
            var i = view.IdiomAnswerElementViews.FindIndex(a => a.gameObject.activeSelf && (a.IdiomWord.Word == word) == isRight);
            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", "Panel/Answars/Answer" + i));
        }

        // 答完一关，有上限，到过关界面为止
        internal static void Finish(IdiomFillInTheBlankUIView view)
        {
            // Stops after 10 rounds even if the success screen never opens, so a stuck level fails
            // the assertion and does not loop forever.
            for (int i = 0; i < 10 && !UIModel.Instance.IsUIActive(UIDefine.Name.IdiomFillInTheBlankSuccess); i++)
            {
                ClickAnswer(view, true);
                Host.Boot.Wait(1);
            }
            Assert.True(UIModel.Instance.IsUIActive(UIDefine.Name.IdiomFillInTheBlankSuccess));
        }

        static IdiomData Next(IdiomFillInTheBlankUIView view)
        {
            // The same view is reused for the next level, so its Data now belongs to the level
            // just opened.
            Assert.True(Host.Boot.Click("IdiomFillInTheBlankSuccess", "NextLevel"));
            Host.Boot.Wait(2);
            return view.Data;
        }

        [Fact]
        public void LevelsGoOnWithTheirOwnGridsAndPastTheLastOneARandomLevelNeverTwiceInARow()
        {
            var view = OpenLevel(3);
            Finish(view);
            // The level after 3 has its own fixed set of idioms.
            Assert.Equal(new[] { "一心一意", "意气风发", "发扬光大" }, Next(view).Idioms);
            Assert.Contains("Level = 第4关", Host.Boot.Show());

            var max = com.bribevex.ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount;
            // Past the configured maximum, each next level is a random one from 100 to max - 1,
            // and two in a row must differ.
            view = OpenLevel(max);
            Assert.Equal(max, view.Data.Level);
            Finish(view);
            var first = Next(view).Level;
            Assert.InRange(first, 100, max - 1);
            Finish(view);
            var second = Next(view).Level;
            Assert.InRange(second, 100, max - 1);
            Assert.NotEqual(first, second);
            // Model.Level keeps counting past the maximum even though the grids are random: two
            // more clears give max + 2.
            Assert.Equal(max + 2, Model.Level);
        }

        [Fact]
        public void PlayingALevelCostsStaminaAndEndsOnTheSuccessScreen()
        {
            var gold = Model.Gold;
            var view = OpenLevel(1);
            Assert.Contains("Level = 第1关", Host.Boot.Show());
            // Opening the level costs one stamina from the full amount set by OpenLevel, so 9 here
            // implies a maximum of 10.
            Assert.Equal(9, Model.TiLi);
            // Unlike Finish, this loop has no round limit.
            while (!UIModel.Instance.IsUIActive(UIDefine.Name.IdiomFillInTheBlankSuccess))
            {
                ClickAnswer(view, true);
                Host.Boot.Wait(1);
            }
            var show = Host.Boot.Show();
            Assert.Contains("IdiomsScrollView/Element1/Idiom = 心花怒放", show);
            // Level 1 pays 8 gold. The amount is shown on the success screen and added to the
            // model.
            Assert.Contains("Reward/Panel/Value = 获得8金币", show);
            Assert.Equal(gold + 8, Model.Gold);
            Assert.Equal(2, Model.Level);

            Assert.True(Host.Boot.Click("IdiomFillInTheBlankSuccess", "NextLevel"));
            Host.Boot.Wait(2);
            Assert.Contains("Level = 第2关", Host.Boot.Show());
            Assert.Equal(8, Model.TiLi);
            Host.Boot.Wait(2);
            // With stamina below the maximum, the title's timer shows a countdown rather than
            // 00:00:00.
            Assert.NotEqual("00:00:00", view.IdiomUITitleView.TiLiState.text);

            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", "Quit"));
            Host.Boot.Wait(1);
            Assert.StartsWith("[IdiomMain]", Host.Boot.Show());
            // Quitting mid-level and going back in leaves stamina at 8, so re-entering the same
            // level costs nothing.
            Assert.True(Host.Boot.Click("IdiomMain", "Panel/GoToAnswer"));
            Host.Boot.Wait(1);
            Assert.Equal(8, Model.TiLi);
        }

        [Fact]
        public void AWrongIdiomIsMarkedAndCanBeRefilled()
        {
            var view = OpenLevel(2);
            var selected = view.SelectedIndex;
            // The selected cell's idiom: the across idiom if there is one, otherwise the down one.
            var idiom = Model.GetIdiomIndexs(selected, true) ?? Model.GetIdiomIndexs(selected, false);
            // A wrong character leaves the cell neither done nor right. The cell is drawn red,
            // while the idiom's other non-answer cells stay black.
            ClickAnswer(view, false);
            Host.Boot.Wait(0.5f);
            Assert.False(view.Data.IdiomWords[selected].IsDone);
            Assert.False(view.Data.IdiomWords[selected].IsRight);
            Assert.Equal(UnityEngine.Color.red, view.IdiomWordElementViews[selected].Word.color);
            Assert.All(idiom.Where(i => !view.Data.IsAnswer(i)), i => Assert.Equal(UnityEngine.Color.black, view.IdiomWordElementViews[i].Word.color));

            // Clicking the wrong cell again removes its sign so it can be filled again.
            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", "Panel/FillInTheBlankParent/FillInTheBlank/Word" + selected));
            Assert.False(view.Data.IdiomWords[selected].IsSignWord);
            ClickAnswer(view, true);
            Assert.True(view.Data.IdiomWords[selected].IsRight);
        }

        [Fact]
        public void AWrongIdiomLeavesTheCellItSharesWithARightIdiomRight()
        {
            var view = OpenLevel(2);
            var words = view.Data.IdiomWords.Select(w => w.Word).ToList();
            // First the down idiom through 智 is answered correctly, then a wrong character goes
            // into 蛇 in the across idiom.
            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", "Panel/FillInTheBlankParent/FillInTheBlank/Word" + words.IndexOf("智")));
            ClickAnswer(view, true);
            Host.Boot.Wait(1);
            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", "Panel/FillInTheBlankParent/FillInTheBlank/Word" + words.IndexOf("蛇")));
            ClickAnswer(view, false);
            Host.Boot.Wait(0.5f);
            // 足 在画蛇添足和已答对的足智多谋里
            Assert.Contains("FillInTheBlank/Word" + words.IndexOf("足") + "/Tween/BG [Panel_ChengYu_ZhengQue]", Host.Boot.Show());
        }

        [Fact]
        public void ABarrierBlocksItsIdiomUntilACrossingIdiomIsDone()
        {
            var view = OpenLevel(3);
            // The first barrier's across idiom counts as blocked while the barrier is standing.
            var barrier = view.Data.Barriers[0];
            var blocked = Model.GetIdiomIndexs(barrier, true);
            Assert.True(Model.IsExistBarrier(blocked));
            // Keeps answering right. The selection must not move into the blocked idiom until a
            // crossing idiom clears the barrier, and after that it must move there.
            while (Model.IsExistBarrier(blocked))
            {
                Assert.DoesNotContain(view.SelectedIndex, blocked);
                ClickAnswer(view, true);
                Host.Boot.Wait(0.5f);
            }
            Assert.True(view.Data.IdiomWords[barrier].IsIgnoreBarrier);
            Assert.Contains(view.SelectedIndex, blocked);
        }
    }
}
