using System.Linq;
using com.bribevex.Context.Game.Idiom;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class GridRuleTests
    {
        // 第 2 关：画蛇添足（横）、足智多谋（竖）、多才多艺（横）
        static IdiomModel Level2()
        {
            var model = IdiomModel.Instance;
            model.CurrentIdiomData = model.IdiomDatas[2];
            foreach (var word in model.CurrentIdiomData.IdiomWords) word.Reset();
            return model;
        }

        static int Index(IdiomModel model, string word, int nth = 0)
        {
            return model.CurrentIdiomData.IdiomWords.Select((w, i) => new { w, i }).Where(x => x.w.Word == word).ElementAt(nth).i;
        }

        [Fact]
        public void IdiomsAreFoundAcrossAndDownThroughACell()
        {
            var model = Level2();
            var zu = Index(model, "足");
            var across = model.GetIdiomIndexs(zu, true).Select(i => model.CurrentIdiomData.IdiomWords[i].Word);
            var down = model.GetIdiomIndexs(zu, false).Select(i => model.CurrentIdiomData.IdiomWords[i].Word);
            Assert.Equal("画蛇添足", string.Concat(across.OrderBy(w => "画蛇添足".IndexOf(w))));
            Assert.Equal("足智多谋", string.Concat(down.OrderBy(w => "足智多谋".IndexOf(w))));
            Assert.Null(model.GetIdiomIndexs(Index(model, "画"), false));
        }

        [Fact]
        public void NextAnswerIsTheBlankNearestTheTopLeftAndStateFollowsTheSigns()
        {
            var model = Level2();
            var she = Index(model, "蛇");
            Assert.Equal(she, model.GetNextAnswerIndex(null));

            var idiom = model.GetIdiomIndexs(she, true);
            Assert.False(model.GetIdiomState(idiom).IsDone);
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
            var rows = model.GetSortIndexsLeftUpToRightDown();
            Assert.Equal(new[] { "画" }, rows[0].Select(i => model.CurrentIdiomData.IdiomWords[i].Word));
            Assert.Equal(model.CurrentIdiomData.IdiomWords.Count, rows.Sum(r => r.Count));
        }
    }
}
