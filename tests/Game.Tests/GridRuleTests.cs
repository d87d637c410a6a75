/*
 * Checks the idiom grid rules on levels 2 and 3. These cover finding the across and down idioms
 * through a cell, choosing the next blank, judging filled idioms, ordering cells by diagonal, and
 * how barriers, deblocking and hints behave. Level2 works on IdiomModel directly after resetting
 * that level's words. The level 3 tests play through the real fill-in-the-blank screen, using the
 * LevelTests helpers and clicks on named object paths.
 */
using System.Linq;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Context.UI;
using Xunit;

namespace Game.Tests
{
    public class GridRuleTests : GameTest
    {
        // 第 2 关：画蛇添足（横）、足智多谋（竖）、多才多艺（横）
        static IdiomModel Level2()
        {
            // Picks level 2 out of the loaded data and resets each word, so signs left in the
            // shared model by earlier steps do not carry over.
            var model = IdiomModel.Instance;
            model.CurrentIdiomData = model.IdiomDatas[2];
            foreach (var word in model.CurrentIdiomData.IdiomWords) word.Reset();
            return model;
        }

        /// <summary>
        /// Returns the grid index of the nth cell holding the given character. ElementAt throws
        /// when there are fewer matches than that.
        /// </summary>
        static int Index(IdiomModel model, string word, int nth = 0)
        {
            return model.CurrentIdiomData.IdiomWords.Select((w, i) => new { w, i }).Where(x => x.w.Word == word).ElementAt(nth).i;
        }

        [Fact]
        public void IdiomsAreFoundAcrossAndDownThroughACell()
        {
            var model = Level2();
            var zu = Index(model, "足");
            // GetIdiomIndexs returns the cell indexes of the idiom that runs across or down
            // through the cell. The test sorts by character position because no order is asserted.
            var across = model.GetIdiomIndexs(zu, true).Select(i => model.CurrentIdiomData.IdiomWords[i].Word);
            var down = model.GetIdiomIndexs(zu, false).Select(i => model.CurrentIdiomData.IdiomWords[i].Word);
            Assert.Equal("画蛇添足", string.Concat(across.OrderBy(w => "画蛇添足".IndexOf(w))));
            Assert.Equal("足智多谋", string.Concat(down.OrderBy(w => "足智多谋".IndexOf(w))));
            // A cell with no idiom in the asked direction gives null, not an empty list.
            Assert.Null(model.GetIdiomIndexs(Index(model, "画"), false));
        }

        [Fact]
        public void NextAnswerIsTheBlankNearestTheTopLeftAndStateFollowsTheSigns()
        {
            var model = Level2();
            var she = Index(model, "蛇");
            // With nothing selected, the first blank counted from the top-left is chosen. On this
            // level that is the cell with 蛇.
            Assert.Equal(she, model.GetNextAnswerIndex(null));

            var idiom = model.GetIdiomIndexs(she, true);
            Assert.False(model.GetIdiomState(idiom).IsDone);
            // A wrong sign makes the idiom done but not right, and the correct sign makes it
            // right. CancelSign clears the cell again for the other tests.
            model.CurrentIdiomData.IdiomWords[she].SignWord = "龙";
            var wrong = model.GetIdiomState(idiom);
            Assert.True(wrong.IsDone);
            Assert.False(wrong.IsRight);
            model.CurrentIdiomData.IdiomWords[she].SignWord = "蛇";
            Assert.True(model.GetIdiomState(idiom).IsRight);
            model.CurrentIdiomData.IdiomWords[she].CancelSign();
        }

        [Fact]
        public void CellsAreSortedByDiagonalFromTheTopLeft()
        {
            var model = Level2();
            // Each inner list is one diagonal. The first holds only the top-left cell, and the
            // list sizes add up to the number of cells.
            var rows = model.GetSortIndexsLeftUpToRightDown();
            Assert.Equal(new[] { "画" }, rows[0].Select(i => model.CurrentIdiomData.IdiomWords[i].Word));
            Assert.Equal(model.CurrentIdiomData.IdiomWords.Count, rows.Sum(r => r.Count));
        }

        // 第 3 关：守株待兔（横，待是障碍）、兔死狐悲（竖）、悲欢离合（横）
        static bool ClickWord(int index)
        {
            // Cells are addressed by their grid index, which appears in the object name.
            return Host.Boot.Click("IdiomFillInTheBlank", "Panel/FillInTheBlankParent/FillInTheBlank/Word" + index);
        }

        [Fact]
        public void ABarrierTakesNoTileAndAnIdiomFilledBehindItIsCheckedOnceItClears()
        {
            var view = LevelTests.OpenLevel(3);
            // Counts the visible answer tiles before the barrier cell at index 2 is clicked and an
            // answer is tried on it. The count must stay the same and the barrier must stay on, so
            // a barrier takes no tile.
            var tiles = view.IdiomAnswerElementViews.Count(a => a.gameObject.activeSelf);
            Assert.True(ClickWord(2));
            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", "Panel/Answars/Answer0"));
            Assert.Equal(tiles, view.IdiomAnswerElementViews.Count(a => a.gameObject.activeSelf));
            Assert.True(view.IdiomWordElementViews[2].Barrier.enabled);

            Assert.True(ClickWord(1));
            // Cell 1's idiom sits behind the barrier, so filling it leaves the cell not done.
            // Filling cell 5 completes a crossing idiom, which clears the barrier, and only then
            // is cell 1's idiom checked.
            LevelTests.ClickAnswer(view, true);
            Assert.False(view.Data.IdiomWords[1].IsDone);
            Assert.True(ClickWord(5));
            LevelTests.ClickAnswer(view, true);
            Assert.True(view.Data.IdiomWords[1].IsDone);
            LevelTests.Finish(view);
        }

        [Fact]
        public void DeblockingClearsTheBarrierAndHintFillsTheSelectedWord()
        {
            var model = IdiomModel.Instance;
            // Exactly one of each tool, so each use can be seen bringing its count to 0.
            model.HintCount = 1;
            model.DeblockingCount = 1;
            var view = LevelTests.OpenLevel(3);
            // Deblocking clears the level's barrier at cell 2, both in the data and in its image.
            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", "Panel/Deblocking"));
            Assert.True(view.Data.IdiomWords[2].IsIgnoreBarrier);
            Assert.False(view.IdiomWordElementViews[2].Barrier.enabled);
            Assert.Equal(0, model.DeblockingCount);
            var selected = view.SelectedIndex;
            // A hint writes the correct character into whichever cell is currently selected.
            Assert.True(Host.Boot.Click("IdiomFillInTheBlank", "Panel/Hint"));
            Assert.Equal(view.Data.IdiomWords[selected].Word, view.Data.IdiomWords[selected].SignWord);
            Assert.Equal(0, model.HintCount);
        }
    }
}
